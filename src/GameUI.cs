/*
 * Runs the in-game HUD every frame. The four needs (water, food, breed and energy) are public
 * float fields that this class clamps to 0–1, copies to sliders and shows as "n / 100" texts.
 * Water and food drain over time. Other scripts write into these fields directly:
 * MainCharacterMovement changes EnergyBar_Value and calls AddFood, and the button handlers here
 * add to water and breed. The PlayerPrefs keys TUTORIALSHOWED and BABYCONTROL decide whether the
 * tutorial and the baby are shown, and the static instance gives other scripts access. Pausing,
 * the map, camera switching, game reset and scene loads are also handled here.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    // HP
    [Header("Character Definations")]
    public CharacterStatus CharacterStatus;
    /// <summary>
    /// Receives lovecontrol and eatwatercontrol, which are 1 while the matching button is held and
    /// 0 after release, and the Attack call.
    /// </summary>
    public CharacterSystem CharacterSystem;
    public string CharacterName;
    public Sprite CharacterImage;
    public Slider HPBar;
    public Slider XPBar;
    public Text HPValueText;
    public Text XPValueText;
    public Text  LevelText;
    //-----------

    public static GameUI instance;
    //Baby
    public GameObject Baby;
    /// <summary>
    /// When true, BabyEgg is shown as soon as the breed bar overflows.
    /// </summary>
    public bool EggSystem;
    public GameObject BabyEgg;
    /// <summary>
    /// Seconds for the birth countdown. Start copies this value into BabyTimer.
    /// </summary>
    public float BabyBornTimeLimit;
    public float BabyTimer;
    /// <summary>
    /// Set when the breed bar goes past 1, and cleared when BabyTimer reaches 1.
    /// </summary>
    public bool BabyTimerControl;
    public Text BirthTimeText;
    //------------------
    // Bars
    [Header("Bar Definations")]
    public Slider WaterBar;
    public Slider BreedBar;
    public Slider FoodBar;
    public Slider EnergyBar;
     
    /// <summary>
    /// Kept in 0..1 by the clamps in Update and shown times 100, truncated. For example, 0.456 is
    /// shown as "45 / 100".
    /// </summary>
    public float WaterBar_Value;
    public float BreedBar_Value;
    public float FoodBar_Value;
    public float EnergyBar_Value;
   
    public Text WaterValueText;
    public Text BreedValueText;
    public Text FoodValueText;
    public Text EnergyValueText;

    public Text LowWater;
    public Text LowFood;
    public Text NewEgg;
    public Text Tired;

    //Plus Effects
    public Text WaterPlus;
    public Text FoodPlus;
    public Text BreedPlus;
    public Text EnergyPlus;
    public GameObject WaterPlusBG;
    public GameObject FoodPlusBG;
    public GameObject BreedPlusBG;
    public GameObject EnergyPlusBG;
    /// <summary>
    /// Any add or press method sets this flag. It is not reset by later presses, so a popup shown
    /// mid-timer may vanish in under a second.
    /// </summary>
    bool plustimecontrol;
    float plustimer;
    //-----------

    [Header("Windows & Buttons")]
    public AudioClip Drink;
    public AudioClip Click;
    public GameObject PauseWindow;
    public GameObject DialogWindow;
    public GameObject TutorialWindow;
    public GameObject MapWindow;
    public GameObject CharacterStatusWindow;
    /// <summary>
    /// True means MainCamera2 is the active camera.
    /// </summary>
    public bool switchcameracontrol;
    public GameObject DeadWindow;
    public GameObject MainCamera;
    public GameObject MainCamera2;
    public Button LoveButton;
    public Button WaterButton;
    
    /// <summary>
    /// Counts scaled seconds only while TUTORIALSHOWED is 0.
    /// </summary>
    public float tutorialtime;

    /// <summary>
    /// 0 means the map window is closed and 1 means it is open. OpenMap toggles it.
    /// </summary>
    public int mapcounter;
    //EnemyDefination System

    [Header("Enemy Defination")]
    public Text EnemyNameText;
    public Slider EnemyHPBar;
    public Text EnemyHpValueText;
    public GameObject EnemyDefination;
    public float definationdelaytimer;
    public bool definationtimercontrol;
    public bool definationcontrol;


    /// <summary>
    /// Start runs after every Awake, so hp_control and the birth timer are reset once per scene
    /// load.
    /// </summary>
    void Start()
    {
        CharacterStatus.hp_control = 0;
        BabyTimer = BabyBornTimeLimit;
        definationtimercontrol = true;
        BirthTimeText.gameObject.SetActive(false);
    }
    void Awake()
    {
        
            if(instance == null)
            {
                instance = this;
            }
        }
    
    void Update()
    {

        // While the flag is 0, the tutorial replaces the status window. After 5 seconds they swap
        // back and the flag is saved as 1. It stays 1 until ResetGameData sets it back to 0.
        if(PlayerPrefs.GetInt("TUTORIALSHOWED") == 0)
        {
            TutorialWindow.gameObject.SetActive(true);
            CharacterStatusWindow.gameObject.SetActive(false);
            tutorialtime += Time.deltaTime;
            if(tutorialtime >= 5)
            {
                TutorialWindow.gameObject.SetActive(false);
                CharacterStatusWindow.gameObject.SetActive(true);
                PlayerPrefs.SetInt("TUTORIALSHOWED",1);
                tutorialtime = 0;
            }
        }

        // BABYCONTROL is polled every frame. A change made by the birth countdown or by a reset
        // shows or hides Baby on the next frame.
        if (PlayerPrefs.GetInt("BABYCONTROL") == 1)
        {
            Baby.gameObject.SetActive(true);
        }
        if(PlayerPrefs.GetInt("BABYCONTROL") == 0)
        {
            Baby.gameObject.SetActive(false);
        }


        if(PlayerPrefs.GetInt("TUTORIALSHOWED") == 1)
        {
            // These lookups use scene paths every frame. The Canvas hierarchy must match these
            // paths, or Find returns null.
            GameObject.Find("Canvas/CharacterStatus/iconbg/icon").GetComponent<Image>().overrideSprite = CharacterImage;
            GameObject.Find("Canvas/CharacterStatus/Name").GetComponent<Text>().text = CharacterName;
        }

        // The sliders are set before this frame's drain and clamps, so they show the previous
        // frame's values.
        WaterBar.value = WaterBar_Value;
        FoodBar.value = FoodBar_Value;
        BreedBar.value = BreedBar_Value;
        EnergyBar.value = EnergyBar_Value;



        // The drain is 0.001 per second, so a full bar reaches 0 in 1000 seconds, about 16.7
        // minutes. Energy does not drain here.
        WaterBar_Value -= Time.deltaTime * 0.001f;
        FoodBar_Value -= Time.deltaTime * 0.001f;

        HPBar.value = CharacterStatus.HP;
        XPBar.value = LevelManager.instance.CurrentXP;

        // The text is written before the clamps below run.
        WaterValueText.text = (int)(WaterBar_Value * 100) + " / 100";
        FoodValueText.text = (int)(FoodBar_Value * 100) + " / 100";
        BreedValueText.text = (int)(BreedBar_Value * 100) + " / 100";
        EnergyValueText.text = (int)(EnergyBar_Value * 100) + " / 100";
        HPValueText.text = CharacterStatus.HP + " / 100";
        XPValueText.text = LevelManager.instance.CurrentXP + " / "+ LevelManager.instance.MaximumXP;
        XPBar.maxValue = LevelManager.instance.MaximumXP;
        LevelText.text = "LEVEL :  " + LevelManager.instance.CharacterLevel;
        if (WaterBar_Value > 1)
        {
            WaterBar_Value = 1;
        }
        // The water popup is hidden once the bar is nearly full (above 0.98).
        if(WaterBar_Value > 0.98)
        {
            WaterPlusBG.gameObject.SetActive(false);
            WaterPlus.gameObject.SetActive(false);
        }
        if (FoodBar_Value > 1)
        {
            FoodBar_Value = 1;
        }
        // Resting in MainCharacterMovement keeps adding energy until it passes 1. The clamp then
        // hides the energy popup.
        if (EnergyBar_Value > 1)
        {
            EnergyBar_Value = 1;
            EnergyPlusBG.gameObject.SetActive(false);
            EnergyPlus.gameObject.SetActive(false);
        }
        // Character Death
        if (WaterBar_Value < 0)
        {
            WaterBar_Value = 0;
            CharacterStatus.hp_control = 1; 
        }
        if (FoodBar_Value < 0)
        {
            FoodBar_Value = 0;
            CharacterStatus.hp_control = 1; 
        }
        if (EnergyBar_Value < 0)
        {
            EnergyBar_Value = 0;
        }

        // Both tests are strict, so a value of exactly 0.1 leaves the label as it was.
        if (WaterBar_Value < 0.1f)
        {
            LowWater.gameObject.SetActive(true);
        }
        if (WaterBar_Value > 0.1f)
        {
            LowWater.gameObject.SetActive(false);
        }
        
        if (FoodBar_Value < 0.1f)
        {
            LowFood.gameObject.SetActive(true);
        }
        if (FoodBar_Value > 0.1f)
        {
            LowFood.gameObject.SetActive(false);
        }
        // Tired
        if (EnergyBar_Value < 0.1f)
        {
            Tired.gameObject.SetActive(true);
            MainCharacterMovement.instance.Run_Control = false;
        }
        if (EnergyBar_Value >= 1)
        {
            Tired.gameObject.SetActive(false);
            MainCharacterMovement.instance.Run_Control = true;
        }
        // mating system
        if (BreedBar_Value > 1)
        {
            BreedBar_Value = 1;
            if(EggSystem == true)
            {
                BabyEgg.gameObject.SetActive(true);
            }
            NewEgg.gameObject.SetActive(true);
            BabyTimerControl = true;
        }
        if(BreedBar_Value > 0.98)
        {
            BreedPlus.gameObject.SetActive(false);
            BreedPlusBG.gameObject.SetActive(false);
        }
        // For example, with a limit of 60, the countdown ends about 59 seconds later because it
        // stops at 1. It then reports the infant quest and saves BABYCONTROL as 1, which blocks
        // further LoveButtonPress input.
        if(BabyTimerControl == true)
        {
            BirthTimeText.gameObject.SetActive(true);
            BabyTimer -= Time.deltaTime;
            BirthTimeText.text = "To Birth: " + BabyTimer.ToString("0");
            if (BabyTimer <= 1)
            {
                QuestManager.instance.AddQuestCounter((int)QuestCollect.QuestTyper.infant);
                PlayerPrefs.SetInt("BABYCONTROL", 1);
                NewEgg.gameObject.SetActive(false);
                BabyTimerControl = false;
                BirthTimeText.text = "YOU HAVE A BABY";
            }
        }


        //plus effects
        if(plustimecontrol == true)
        {
            // A paused game (timeScale 0) freezes this timer, along with the drains and the birth
            // countdown.
            plustimer += Time.deltaTime;
            if(plustimer > 1)
            {
                WaterPlus.gameObject.SetActive(false);
                WaterPlusBG.gameObject.SetActive(false);
                BreedPlus.gameObject.SetActive(false);
                BreedPlusBG.gameObject.SetActive(false);
                FoodPlus.gameObject.SetActive(false);
                FoodPlusBG.gameObject.SetActive(false);
                plustimer = 0;
                plustimecontrol = false;
            }
        }
    }
    /// <summary>
    /// Plays only the popup and the sound. The water value is raised by WaterButtonPress.
    /// </summary>
    public void AddWater()
    {
        plustimecontrol = true;
        WaterPlus.gameObject.SetActive(true);
        WaterPlusBG.gameObject.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(Drink);
        
    }
    /// <summary>
    /// MainCharacterMovement calls this on touching a Meat trigger. Each call adds 0.04, which
    /// shows as 4 points.
    /// </summary>
    public void AddFood()
    {
        plustimecontrol = true;
        FoodPlus.gameObject.SetActive(true);
        FoodPlusBG.gameObject.SetActive(true);
        FoodBar_Value += 0.04f;
    }
    /// <summary>
    /// Acts only before a baby exists and while the button is interactable, which
    /// MainCharacterMovement allows inside a "Woman" trigger. Each press adds 0.02, so going from 0
    /// to past 1 takes about 50 presses.
    /// </summary>
    public void LoveButtonPress()
    {
        if(PlayerPrefs.GetInt("BABYCONTROL") == 0 && LoveButton.interactable)
        {
            BreedBar_Value += 0.02f;
            CharacterSystem.lovecontrol = 1;
            BreedPlus.gameObject.SetActive(true);
            BreedPlusBG.gameObject.SetActive(true);
            plustimecontrol = true;
        } 
    }
    /// <summary>
    /// Pairs with LoveButtonPress and clears the flag it set.
    /// </summary>
    public void LoveButtonRelase()
    {
        CharacterSystem.lovecontrol = 0;
    }
    /// <summary>
    /// Each press adds 0.02. The button is interactable only inside a "Water" trigger.
    /// </summary>
    public void WaterButtonPress()
    {
        if(WaterButton.interactable==true)
        {
            WaterBar_Value += 0.02f;
            CharacterSystem.eatwatercontrol = 1;
        }
    }
    public void WaterButtonRelase()
    {
        CharacterSystem.eatwatercontrol = 0;
    }
    /// <summary>
    /// A timeScale of 0 makes Time.deltaTime zero, which stops the drains and timers. Back,
    /// GoToMainMenu and Yes set it back to 1.
    /// </summary>
    public void OpenPauseMenu()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        PauseWindow.gameObject.SetActive(true);
        Advertisement.Show();
        Time.timeScale = 0;
    }
    public void ClickSound()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
    }

    public void GoToMainMenu()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        // Set back to 1 before loading, so the next scene does not start frozen.
        Time.timeScale = 1;
        Application.LoadLevel("MenuScene");
    }
    public void OpenMap()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        if(mapcounter==0)
        {
            mapcounter = 1;
            MapWindow.gameObject.SetActive(true);
        }
        else if(mapcounter == 1)
        {
            mapcounter = 0;
            MapWindow.gameObject.SetActive(false);
        }
      
    }
    /// <summary>
    /// Writes the default value for each saved key, including TUTORIALSHOWED 0 so the tutorial
    /// shows again, then reloads MainScene. It does not touch timeScale; Yes sets that before
    /// calling here.
    /// </summary>
    public void ResetGameData()
    {
        QuestManager.instance.ResetData();
        PlayerPrefs.SetInt("QUESTSCOMPLETED", 0);
        PlayerPrefs.SetFloat("BUYUME_X",20);
        PlayerPrefs.SetFloat("BUYUME_Y",20);
        PlayerPrefs.SetFloat("BUYUME_Z",20);
        PlayerPrefs.SetInt("BABYCONTROL",0);
        PlayerPrefs.SetInt("CURRENTXP",0);
        PlayerPrefs.SetInt("CHARACTERLEVEL",1);
        PlayerPrefs.SetInt("FIRSTPLAY",0);
        PlayerPrefs.SetInt("TUTORIALSHOWED",0);
        PlayerPrefs.SetInt("CURRENTDAY", 0);
        PlayerPrefs.SetInt("CURRENTSEASON", 0);
        Application.LoadLevel("MainScene");
    }
    public void Back()
    {
        
        GetComponent<AudioSource>().PlayOneShot(Click);   
        PauseWindow.gameObject.SetActive(false);
        DialogWindow.gameObject.SetActive(false);
        Time.timeScale = 1;

    }
    /// <summary>
    /// Replaces the pause window with the confirm dialog. Time stays frozen until Yes or Back.
    /// </summary>
    public void ResetGame()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        PauseWindow.gameObject.SetActive(false);
        DialogWindow.gameObject.SetActive(true);
    }
    public void Yes()
    { 
        Time.timeScale = 1;
        GetComponent<AudioSource>().PlayOneShot(Click);
        ResetGameData();
    }
    /// <summary>
    /// Reloads scene build index 1 and leaves timeScale unchanged.
    /// </summary>
    public void Restart()
    {
        DeadWindow.gameObject.SetActive(false);
        Application.LoadLevel(1);
    }
    public void Attack()
    {
        // MainCharacterMovement sets canattack on any joystick move.
        if(MainCharacterMovement.instance.canattack == true)
        {
            CharacterSystem.Attack();
        }  
    }
    /// <summary>
    /// Each call swaps which one of the two cameras is active.
    /// </summary>
    public void Switch_Camera()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        if(switchcameracontrol == true)
        {
            MainCamera.gameObject.SetActive(true);
            MainCamera2.gameObject.SetActive(false);
            switchcameracontrol = false;
        }
        else if(switchcameracontrol == false)
        {
            MainCamera2.gameObject.SetActive(true);
            MainCamera.gameObject.SetActive(false);
            switchcameracontrol = true;
        }
    }
}
