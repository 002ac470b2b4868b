// The host's part, which Unity plays for the game: the build's scene list, each scene built in code as its
// scene file would hold it (blank named placeholders for art and sounds), frames of 0.02 s on the engine
// stand-in, and a player's input, one command a line on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
Application.LoadLevel(0);
SceneManager.Step(0);
string line;
while ((line = Console.ReadLine()) != null) Commands.Run(line);

public static class Scenes
{
    // Build order: Restart loads level 1, the game.
    public static void Register()
    {
        SceneManager.AddScene("Logo", () => new GameObject("Logo").AddComponent<GoToMainScene>().NextSceneTime = 3);
        SceneManager.AddScene("MainScene", MainScene);
        SceneManager.AddScene("MenuScene", MenuScene);
    }

    static void MenuScene()
    {
        var menu = new GameObject("Menu").AddComponent<MenuUI>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.FacebookURL = "https://example.com/facebook";
        menu.TwitterURL = "https://example.com/twitter";
        menu.Instagram = "https://example.com/instagram";
        menu.MoreGamesURL = "https://example.com/moregames";
        menu.HowToPlayWindows = Enumerable.Range(0, 6).Select(i => Child(menu.transform, "HowToPlay" + i, false)).ToArray();
        Fill(menu, "ControlsWindow");
    }

    static void MainScene()
    {
        var player = Place("Player", "Player", Vector3.zero, 1);
        player.AddComponent<Animation>();
        player.AddComponent<AudioSource>();
        var movement = player.AddComponent<MainCharacterMovement>();
        movement.IdleAnimation = "Idle";
        movement.WalkAnimation = "Walk";
        movement.RunAnimation = "Run";
        Fill(movement);
        var system = player.AddComponent<CharacterSystem>();
        system.LoveAnimation = "Love";
        system.DrinkAnimation = "Drink";
        system.AttackAnimation = "Attack";

        var canvas = new GameObject("Canvas");
        canvas.AddComponent<AudioSource>();
        var ui = canvas.AddComponent<GameUI>();
        ui.CharacterStatus = player.AddComponent<CharacterStatus>();
        ui.CharacterSystem = system;
        ui.CharacterName = "Rex";
        ui.CharacterImage = new Sprite("RexImage");
        ui.BabyBornTimeLimit = 10;
        ui.WaterBar_Value = ui.FoodBar_Value = 0.5f;
        ui.EnergyBar_Value = 1;
        ui.CharacterStatusWindow = Child(canvas.transform, "CharacterStatus", true);
        Child(Child(ui.CharacterStatusWindow.transform, "iconbg", true).transform, "icon", true).AddComponent<Image>();
        Child(ui.CharacterStatusWindow.transform, "Name", true).AddComponent<Text>();
        ui.EnemyDefination = Child(canvas.transform, "EnemyDefination", false);
        ui.EnemyNameText = Child(ui.EnemyDefination.transform, "EnemyNameText", true).AddComponent<Text>();
        ui.EnemyHpValueText = Child(ui.EnemyDefination.transform, "EnemyHpValueText", true).AddComponent<Text>();
        ui.EnemyHPBar = Child(ui.EnemyDefination.transform, "EnemyHPBar", true).AddComponent<Slider>();
        Fill(ui, "TutorialWindow", "PauseWindow", "DialogWindow", "MapWindow", "DeadWindow", "MainCamera2", "BabyEgg", "NewEgg",
            "WaterPlus", "WaterPlusBG", "FoodPlus", "FoodPlusBG", "BreedPlus", "BreedPlusBG", "EnergyPlus", "EnergyPlusBG");
        ui.HPBar.maxValue = ui.EnemyHPBar.maxValue = 100;
        ui.LoveButton.interactable = ui.WaterButton.interactable = false;

        var radar = Child(canvas.transform, "Radar", true).AddComponent<BinnacleScript>();
        radar.mapScale = 0.5f;
        var marker = new GameObject("Marker") { prefab = true }.AddComponent<Image>();

        var levels = new GameObject("LevelManager").AddComponent<LevelManager>();
        levels.MaximumXps = new List<int> { 100, 200, 300, 400, 500 };
        Fill(levels, "XPPlus", "LevelUpEffect");
        levels.XPPlus.AddComponent<Floating3D>().PositionDirection = Vector3.up;
        var quests = new GameObject("QuestManager").AddComponent<QuestManager>();
        quests.QuestGoals = new List<int> { 2, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        quests.XPReward = 50;

        var stick = new GameObject("MovementJoystick").AddComponent<EasyJoystick>();
        stick.target = player.transform;

        Place("Lake", "Water", new Vector3(100, 0, 0), 20).AddComponent<QuestCollect>().QuestType = QuestCollect.QuestTyper.water;
        Place("Female", "Woman", new Vector3(0, 0, 100), 5);
        Meat(QuestCollect.QuestTyper.compsognathus, new Vector3(-50, 0, 0), marker);
        var dropped = Meat(QuestCollect.QuestTyper.tyrannosaurus, Vector3.zero, marker);
        dropped.prefab = true;

        var enemy = Place("Enemy", "Enemy", new Vector3(0, 0, -100), 15);
        var body = new GameObject("DeadBody") { prefab = true };
        body.AddComponent<DropMeat>().ItemDropAfterDead = new[] { dropped, null };
        enemy.AddComponent<CharacterStatus>().DeadBody = body;
        var status = Child(enemy.transform, "Status", false).AddComponent<EnemyStatus>();
        status.charactername = EnemyStatus.CharacterName.Tyrannosaurus;
        enemy.AddComponent<EnemyStatusActive>().Status = status.gameObject;
        enemy.AddComponent<BinnacleTrackedObjectScript>().radarMarkerImage = marker;
    }

    static GameObject Meat(QuestCollect.QuestTyper quest, Vector3 at, Image marker)
    {
        var meat = Place("Meat", "Meat", at, 2);
        var collect = meat.AddComponent<QuestCollect>();
        collect.QuestType = quest;
        collect.isDestroy = true;
        meat.AddComponent<Rotation>().RotationAxis = new Vector3(0, 90, 0);
        meat.AddComponent<BinnacleTrackedObjectScript>().radarMarkerImage = marker;
        return meat;
    }

    static GameObject Place(string name, string tag, Vector3 at, float radius)
    {
        var thing = new GameObject(name) { tag = tag };
        thing.transform.position = at;
        thing.AddComponent<Collider>().radius = radius;
        return thing;
    }

    static GameObject Child(Transform parent, string name, bool active)
    {
        var child = new GameObject(name);
        child.transform.parent = parent;
        child.SetActive(active);
        return child;
    }

    // Fills the script's still-empty object fields, as the inspector would, with new children named after
    // the fields (an array gets one); those named in hidden start inactive.
    static void Fill(MonoBehaviour script, params string[] hidden)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            if (field.GetValue(script) != null) continue;
            object value = type == typeof(AudioClip) ? new AudioClip(field.Name)
                : type == typeof(Sprite) ? new Sprite(field.Name)
                : type == typeof(GameObject) ? Child(script.transform, field.Name, !hidden.Contains(field.Name))
                : type.IsSubclassOf(typeof(Component)) ? Child(script.transform, field.Name, !hidden.Contains(field.Name)).AddComponent(type)
                : null;
            if (value == null) continue;
            if (field.FieldType.IsArray)
            {
                var array = Array.CreateInstance(type, 1);
                array.SetValue(value, 0);
                value = array;
            }
            field.SetValue(script, value);
        }
    }
}

public static class Commands
{
    public static void Run(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.Length == 0 ? "" : word[0])
        {
            case "":
                return;
            case "wait" when word.Length == 2:
                for (int frames = (int)Math.Round(Number(word[1]) / 0.02f); frames > 0; frames--) SceneManager.Step(0.02f);
                return;
            case "click" when word.Length >= 2:
                var script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s => (s is MenuUI || s is GameUI) && Button(s, word[1]) != null);
                if (script == null) { Console.WriteLine("no button " + word[1]); return; }
                MethodInfo button = Button(script, word[1]);
                button.Invoke(script, button.GetParameters().Length == 0 ? null : new object[] { word.Length > 2 ? int.Parse(word[2]) : 0 });
                break;
            case "move" when word.Length == 3:
            case "release":
                var stick = GameObject.Find("MovementJoystick")?.GetComponent<EasyJoystick>();
                if (stick == null) { Console.WriteLine("no joystick in this scene"); return; }
                stick.axis = word[0] == "move" ? new Vector2(Number(word[1]), Number(word[2])) : new Vector2(0, 0);
                if (word[0] == "move") Console.WriteLine($"[stick] {new MovingJoystick { joystickAxis = stick.axis }.Axis2Angle():0.#} degrees");
                break;
            case "goto" when word.Length == 2:
                var target = GameObject.Find(word[1]);
                if (target == null || MainCharacterMovement.instance == null) { Console.WriteLine("no object " + word[1]); return; }
                MainCharacterMovement.instance.transform.position = target.transform.position;
                break;
            case "show":
                foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
                    Console.WriteLine(t.gameObject.path + Where(" at ", t.position) + Where(" turned ", t.rotation.eulerAngles)
                        + (t.GetComponent<Text>() is Text text ? ": " + text.text : t.GetComponent<Slider>() is Slider bar ? ": " + bar.value : ""));
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        SceneManager.Step(0.02f); // the input takes a frame
    }

    static MethodInfo Button(MonoBehaviour script, string name) =>
        script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);

    static string Where(string label, Vector3 v) => v.magnitude == 0 ? "" : $"{label}({v.x:0.#}, {v.y:0.#}, {v.z:0.#})";

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
}
