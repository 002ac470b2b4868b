using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads its scene afresh, as the example builds it, and plays it with the example's commands.
public class GameTests
{
    readonly StringWriter printed = new StringWriter();

    static GameTests() => Scenes.Register();

    GameUI ui => GameUI.instance;
    string output => printed.ToString();

    void Load(string scene)
    {
        Console.SetOut(printed);
        Application.LoadLevel(scene);
        SceneManager.Step(0);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        SceneManager.Step(0.02f);
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands) Commands.Run(command);
    }

    static string Shown(string prefix) =>
        string.Join(",", UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.path).Where(path => path.StartsWith(prefix)));

    [Fact]
    public void Job01_SplashLoadsTheMenuAfterItsTime()
    {
        Load("Logo");
        Run("wait 2.9");
        Assert.DoesNotContain("[scene] MenuScene", output);
        Run("wait 0.2");
        Assert.Contains("[scene] MenuScene", output);

        Load("Logo");
        UnityEngine.Object.FindObjectsOfType<GoToMainScene>()[0].logocontrol = true;
        printed.GetStringBuilder().Clear();
        Run("wait 5");
        Assert.DoesNotContain("[scene]", output);
    }

    [Fact]
    public void Job02_PlayLoadsTheGame()
    {
        Load("MenuScene");
        Run("click PlayButton", "wait 0.1");
        Assert.Contains("[sound] Click\n[scene] MainScene", output.Replace("\r", ""));
        Assert.NotNull(GameObject.Find("Canvas"));
    }

    [Fact]
    public void Job03_HowToPlayPagesStayWithinSix()
    {
        Load("MenuScene");
        Run("click HowToPlayButton");
        Assert.Equal("Menu/HowToPlay0", Shown("Menu/HowToPlay"));
        Run("click HowToPlayNext", "click HowToPlayNext");
        Assert.Equal("Menu/HowToPlay2", Shown("Menu/HowToPlay"));
        for (int i = 0; i < 6; i++) Run("click HowToPlayNext");
        Assert.Equal("Menu/HowToPlay5", Shown("Menu/HowToPlay"));
        for (int i = 0; i < 7; i++) Run("click HowToPlayBack");
        Assert.Equal("Menu/HowToPlay0", Shown("Menu/HowToPlay"));
        Run("click ChangeWindow 3");
        Assert.Equal("Menu/HowToPlay3", Shown("Menu/HowToPlay"));
        Run("click Close");
        Assert.Empty(Shown("Menu/HowToPlay"));
    }

    [Fact]
    public void Job04_ControlsWindowOpensAndCloses()
    {
        Load("MenuScene");
        Run("click ControlsButton");
        Assert.NotNull(GameObject.Find("Menu/ControlsWindow"));
        Run("click Close");
        Assert.Null(GameObject.Find("Menu/ControlsWindow"));
    }

    [Fact]
    public void Job05_LinksOpenTheirUrls()
    {
        Load("MenuScene");
        Run("click FacebookButton", "click TwitterButton", "click InstagramButton", "click MoreGamesButton");
        foreach (string page in new[] { "facebook", "twitter", "instagram", "moregames" })
            Assert.Contains("[url] https://example.com/" + page, output);
    }

    [Fact]
    public void Job06_TutorialShowsOnceThenTheStatusPanel()
    {
        Load("MainScene");
        Assert.True(ui.TutorialWindow.activeSelf);
        Assert.False(ui.CharacterStatusWindow.activeSelf);
        Run("wait 5.1");
        Assert.False(ui.TutorialWindow.activeSelf);
        Assert.Equal("Rex", GameObject.Find("Canvas/CharacterStatus/Name").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("RexImage", GameObject.Find("Canvas/CharacterStatus/iconbg/icon").GetComponent<UnityEngine.UI.Image>().overrideSprite.name);

        Application.LoadLevel("MainScene");
        Run("wait 0.04");
        Assert.False(ui.TutorialWindow.activeSelf);
        Assert.True(ui.CharacterStatusWindow.activeSelf);
    }

    [Fact]
    public void Job07_ThirstKillsAndRestartPlaysAgain()
    {
        Load("MainScene");
        Run("wait 1");
        Assert.Equal("49 / 100", ui.FoodValueText.text);
        ui.WaterBar_Value = 0.0001f;
        ui.CharacterStatus.HP = 2;
        Run("wait 0.5");
        Assert.Equal("0 / 100", ui.WaterValueText.text);
        Assert.True(ui.LowWater.gameObject.activeSelf);
        Assert.False(ui.DeadWindow.activeSelf);
        Run("wait 2");
        Assert.Equal(0, ui.CharacterStatus.HP);
        Assert.True(ui.DeadWindow.activeSelf);
        Run("click Restart", "wait 0.04");
        Assert.Contains("[scene] MainScene", output);
        Assert.Equal(100, ui.CharacterStatus.HP);
        Assert.False(ui.DeadWindow.activeSelf);
    }

    [Fact]
    public void Job08_DrinkingOnlyAtTheLake()
    {
        Load("MainScene");
        Run("click WaterButtonPress", "click WaterButtonRelase");
        Assert.DoesNotContain("[sound] Drink", output);
        float water = ui.WaterBar_Value;
        Run("goto Lake", "click WaterButtonPress", "click WaterButtonRelase");
        Assert.InRange(ui.WaterBar_Value - water, 0.019f, 0.02f);
        Assert.Contains("[sound] Drink\n[anim] Drink", output.Replace("\r", ""));
        Assert.True(ui.WaterPlus.gameObject.activeSelf);
        Run("move 0 1");
        Assert.Contains("[sound] Water_Walk_Sound", output);
    }

    [Fact]
    public void Job09_EatingMeatFeedsAndRemovesIt()
    {
        Load("MainScene");
        float food = ui.FoodBar_Value;
        Run("goto Meat");
        Assert.InRange(ui.FoodBar_Value - food, 0.039f, 0.04f);
        Assert.True(ui.FoodPlus.gameObject.activeSelf);
        Assert.Contains("[sound] Eat_Meat", output);
        Assert.Null(GameObject.Find("Meat"));
        Assert.Equal(1, PlayerPrefs.GetInt("QUEST" + (int)QuestCollect.QuestTyper.compsognathus));
    }

    [Fact]
    public void Job10_RunningSpendsEnergyAndStoppingRefillsIt()
    {
        Load("MainScene");
        Run("move 0 1", "wait 1");
        Assert.InRange(MainCharacterMovement.instance.transform.position.z, 9.5f, 10.5f);
        Assert.Contains("[anim] Run", output);
        Assert.True(ui.EnergyBar_Value < 1);
        float energy = ui.EnergyBar_Value;
        Run("release", "wait 0.1");
        Assert.Contains("[anim] Idle", output);
        Assert.True(ui.EnergyBar_Value > energy);
        Assert.True(ui.EnergyPlus.gameObject.activeSelf);
        // Another stick, such as a camera's, neither walks the player nor stops the refill.
        var other = new GameObject("CameraJoystick").AddComponent<EasyJoystick>();
        other.target = new GameObject("CameraTarget").transform;
        other.axis = new Vector2(1, 0);
        int seen = output.Length;
        Run("goto Lake", "wait 0.1");
        Assert.DoesNotContain("[anim] Walk", output.Substring(seen));
        Assert.DoesNotContain("Walk_Sound", output.Substring(seen));
        Assert.True(MainCharacterMovement.instance.Stop_Move);
    }

    [Fact]
    public void Job11_BreedingBringsOneBaby()
    {
        Load("MainScene");
        ui.EggSystem = true;
        ui.BreedBar_Value = 0.99f;
        Run("click LoveButtonPress");
        Assert.Equal(0.99f, ui.BreedBar_Value);
        Run("goto Female", "click LoveButtonPress", "click LoveButtonRelase");
        Assert.Contains("[anim] Love", output);
        Assert.True(ui.NewEgg.gameObject.activeSelf);
        Assert.True(ui.BabyEgg.activeSelf);
        Assert.StartsWith("To Birth: ", ui.BirthTimeText.text);
        Run("wait 9.1");
        Assert.Equal("YOU HAVE A BABY", ui.BirthTimeText.text);
        Assert.True(ui.Baby.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("QUEST3"));

        ui.BreedBar_Value = 0.5f;
        Run("click LoveButtonPress");
        Assert.Equal(0.5f, ui.BreedBar_Value);
    }

    [Fact]
    public void Job12_QuestCompletesOnceAtItsGoal()
    {
        Load("MainScene");
        Run("goto Lake", "goto Female");
        Assert.Equal(0, PlayerPrefs.GetInt("QUESTSCOMPLETED"));
        Run("goto Lake", "goto Female", "goto Lake");
        Assert.Equal(3, PlayerPrefs.GetInt("QUEST0"));
        Assert.Equal(1, PlayerPrefs.GetInt("QUESTSCOMPLETED"));
        Assert.Equal(50, PlayerPrefs.GetInt("CURRENTXP"));
    }

    [Fact]
    public void Job13_XpRaisesTheLevelAtTheLevelsMaximum()
    {
        Load("MainScene");
        Run("wait 6.1");
        LevelManager.instance.AddXP(60);
        Run("wait 0.1");
        Assert.True(LevelManager.instance.XPPlus.activeSelf);
        Assert.Equal("60 / 100", ui.XPValueText.text);
        Run("wait 1");
        Assert.False(LevelManager.instance.XPPlus.activeSelf);
        LevelManager.instance.AddXP(40);
        Run("wait 0.1");
        Assert.Equal("LEVEL :  2", ui.LevelText.text);
        Assert.Equal("0 / 200", ui.XPValueText.text);
        Assert.True(LevelManager.instance.LevelUpEffect.activeSelf);
        Run("wait 6.1");
        Assert.False(LevelManager.instance.LevelUpEffect.activeSelf);
    }

    [Fact]
    public void Job14_EnemyPanelShowsWhileInRange()
    {
        Load("MainScene");
        Run("goto Enemy");
        Assert.True(ui.EnemyDefination.activeSelf);
        Assert.Equal("Tyrannosaurus", ui.EnemyNameText.text);
        Assert.Equal("100 / 100", ui.EnemyHpValueText.text);
        Run("goto Lake");
        Assert.False(ui.EnemyDefination.activeSelf);
        Assert.Null(GameObject.Find("Enemy/Status"));
    }

    [Fact]
    public void Job15_AttackKillsTheEnemyWhichDropsMeat()
    {
        Load("MainScene");
        GameObject enemy = GameObject.Find("Enemy");
        CharacterStatus status = enemy.GetComponent<CharacterStatus>();
        status.DeadBody.GetComponent<DropMeat>().ItemDropAfterDead = new[] { status.DeadBody.GetComponent<DropMeat>().ItemDropAfterDead[0] };
        Run("goto Enemy", "click Attack");
        Assert.Equal(100, status.HP);
        Run("move 0 1", "release", "goto Enemy", "click Attack");
        Assert.Contains("[anim] Attack", output);
        Assert.Equal(90, status.HP);
        status.HP = 10;
        Run("click Attack", "wait 0.1");
        Assert.Null(GameObject.Find("Enemy"));
        Assert.NotNull(GameObject.Find("DeadBody(Clone)"));
        Assert.NotNull(GameObject.Find("Meat(Clone)"));
        Assert.DoesNotContain(BinnacleScript.radObjects, r => ReferenceEquals(r.owner, enemy));
    }

    [Fact]
    public void Job16_PauseMenuFreezesResumesAndResets()
    {
        Load("MainScene");
        Run("click OpenPauseMenu");
        Assert.True(ui.PauseWindow.activeSelf);
        Assert.Contains("[ad] shown", output);
        float water = ui.WaterBar_Value;
        Run("wait 5");
        Assert.Equal(water, ui.WaterBar_Value);
        Run("click Back", "wait 1");
        Assert.False(ui.PauseWindow.activeSelf);
        Assert.True(ui.WaterBar_Value < water);

        PlayerPrefs.SetInt("QUESTSCOMPLETED", 3);
        PlayerPrefs.SetInt("QUEST0", 1);
        PlayerPrefs.SetInt("CHARACTERLEVEL", 4);
        PlayerPrefs.SetInt("BABYCONTROL", 1);
        printed.GetStringBuilder().Clear();
        Run("click ClickSound");
        Assert.Contains("[sound] Click", output);
        Run("click ResetGame");
        Assert.True(ui.DialogWindow.activeSelf);
        Run("click Yes", "wait 0.04");
        Assert.Contains("[scene] MainScene", output);
        Assert.Equal(0, PlayerPrefs.GetInt("QUESTSCOMPLETED") + PlayerPrefs.GetInt("QUEST0") + PlayerPrefs.GetInt("BABYCONTROL"));
        Assert.Equal(1, PlayerPrefs.GetInt("CHARACTERLEVEL"));
        Assert.Equal(0, PlayerPrefs.GetInt("TUTORIALSHOWED"));

        Run("click GoToMainMenu", "wait 0.04");
        Assert.Contains("[scene] MenuScene", output);
    }

    [Fact]
    public void Job17_MapTogglesOnEachPress()
    {
        Load("MainScene");
        Run("click OpenMap");
        Assert.True(ui.MapWindow.activeSelf);
        Run("click OpenMap");
        Assert.False(ui.MapWindow.activeSelf);
    }

    [Fact]
    public void Job18_SwitchCameraSwapsTheCameras()
    {
        Load("MainScene");
        Run("click Switch_Camera");
        Assert.True(ui.MainCamera2.activeSelf && !ui.MainCamera.activeSelf);
        Run("click Switch_Camera");
        Assert.True(ui.MainCamera.activeSelf && !ui.MainCamera2.activeSelf);
    }

    [Fact]
    public void Job19_RadarMarksTrackedObjectsUntilTheyGo()
    {
        Load("MainScene");
        Run("wait 0.04");
        Assert.Equal("Canvas/Radar/Marker(Clone),Canvas/Radar/Marker(Clone)", Shown("Canvas/Radar/"));
        RadarObject enemy = BinnacleScript.radObjects.Single(r => r.owner.name == "Enemy");
        Assert.Equal(-50, enemy.icon.transform.position.y);
        Run("goto Meat", "wait 0.04");
        Assert.Equal("Canvas/Radar/Marker(Clone)", Shown("Canvas/Radar/"));
        Assert.Equal(25, enemy.icon.transform.position.x);
        Assert.Equal(-50, enemy.icon.transform.position.y);
    }

    [Fact]
    public void Job20_RotationSpinsAndFloatingDrifts()
    {
        Load("MainScene");
        GameObject floating = LevelManager.instance.XPPlus;
        floating.GetComponent<Floating3D>().PositionMult = Vector3.up;
        floating.SetActive(true);
        Transform meat = GameObject.Find("Meat").transform;
        float turned = meat.rotation.eulerAngles.y;
        Run("wait 1");
        Assert.InRange(meat.rotation.eulerAngles.y - turned, 89, 91);
        Assert.InRange(floating.GetComponent<Floating3D>().PositionDirection.y, 1.95f, 2.05f);
        Assert.InRange(floating.transform.position.y, 1.3f, 1.6f);
    }

    [Fact]
    public void Job21_JoystickAngleFromUpTowardRight()
    {
        Load("MainScene");
        float degrees = float.NaN, radians = float.NaN;
        EasyJoystick.JoystickMoveHandler probe = move => { degrees = move.Axis2Angle(); radians = move.Axis2Angle(false); };
        EasyJoystick.On_JoystickMove += probe;
        Run("move 1 0");
        EasyJoystick.On_JoystickMove -= probe;
        Assert.Equal(90, degrees, 3);
        Assert.Equal(MathF.PI / 2, radians, 3);
    }

    [Fact]
    public void BarsClampAtFullAndWarnWhenLow()
    {
        Load("MainScene");
        ui.WaterBar_Value = ui.FoodBar_Value = ui.EnergyBar_Value = 1.5f;
        ui.WaterPlus.gameObject.SetActive(true);
        Run("wait 0.04");
        Assert.Equal("99 / 100", ui.WaterValueText.text);
        Assert.True(ui.WaterBar_Value <= 1 && ui.FoodBar_Value <= 1 && ui.EnergyBar_Value <= 1);
        Assert.False(ui.WaterPlus.gameObject.activeSelf);
        ui.FoodBar_Value = 0.05f;
        ui.EnergyBar_Value = -1;
        Run("wait 0.02");
        Assert.True(ui.LowFood.gameObject.activeSelf);
        Assert.False(ui.LowWater.gameObject.activeSelf);
        Assert.Equal(0, ui.EnergyBar_Value);
        Assert.Equal(0, ui.CharacterStatus.hp_control);
        ui.FoodBar_Value = 0.5f;
        Run("wait 0.02");
        Assert.False(ui.LowFood.gameObject.activeSelf);
    }

    [Fact]
    public void TiredPlayerWalksUntilEnergyIsFull()
    {
        Load("MainScene");
        ui.EnergyBar_Value = 0.05f;
        Run("move 0 1", "wait 1");
        Assert.True(ui.Tired.gameObject.activeSelf);
        Assert.Contains("[anim] Walk", output);
        Assert.InRange(MainCharacterMovement.instance.transform.position.z, 4.5f, 5.5f);
        Assert.True(ui.EnergyBar_Value > 0.05f);
        ui.EnergyBar_Value = 0.5f;
        Run("wait 0.1");
        Assert.True(ui.Tired.gameObject.activeSelf);
        ui.EnergyBar_Value = 0.9999f;
        Run("wait 0.1");
        Assert.False(ui.Tired.gameObject.activeSelf);
        Assert.True(MainCharacterMovement.instance.Run_Control);
    }

    [Fact]
    public void AttackMissesOutOfRangeAndAnEmptySlotDropsNothing()
    {
        Load("MainScene");
        CharacterStatus status = GameObject.Find("Enemy").GetComponent<CharacterStatus>();
        status.DeadBody.GetComponent<DropMeat>().ItemDropAfterDead = new GameObject[] { null };
        Run("move 0 1", "release", "goto Lake", "click Attack");
        Assert.Equal(100, status.HP);
        status.HP = 0;
        Run("wait 0.1");
        Assert.NotNull(GameObject.Find("DeadBody(Clone)"));
        Assert.Null(GameObject.Find("Meat(Clone)"));
    }
}
