/*
 * Connects the player's joystick input and trigger contacts to GameUI. OnEnable subscribes to the
 * EasyJoystick events, and OnDisable and OnDestroy unsubscribe from them. A move on
 * "MovementJoystick" chooses run or walk speed, animation and step sounds, and changes GameUI's
 * energy. The move-end event sets Stop_Move, which makes Update play idle and refill energy.
 * Tagged triggers enable the love and water buttons, mark inwater, or feed through AddFood.
 */
using UnityEngine;

public class MainCharacterMovement : MonoBehaviour
{

    /// <summary>
    /// Set when the movement joystick is released and cleared by the next move on it.
    /// </summary>
    public bool Stop_Move;
    public bool inwater;
    [Header("Sounds")]
    public AudioClip[] Run_Sound;
    public AudioClip[] Water_Walk_Sound;
    public AudioClip[] Walk_Sound;
    public AudioClip Eat_Meat;
    [Header("Definations")]
    public bool Run_Control = true;
    public static MainCharacterMovement instance;
    /// <summary>
    /// Set on any joystick move and checked by GameUI.Attack. Nothing shown here clears it.
    /// </summary>
    public bool canattack;
    public string IdleAnimation;
    public string WalkAnimation;
    public string RunAnimation;
    // Update is called once per frame
    void Update()
    {
        if (Stop_Move == true)
        {
            // Resting adds 0.05 energy per second, so an empty bar refills in about 20 seconds.
            // GameUI clamps the value at 1 and hides the popups.
            if (GameUI.instance.EnergyBar_Value < 1)
            {
                GameUI.instance.EnergyBar_Value += Time.deltaTime * 0.05f;
                GameUI.instance.EnergyPlusBG.gameObject.SetActive(true);
                GameUI.instance.EnergyPlus.gameObject.SetActive(true);
            }
                 
                 
                    
                    // Runs every frame while stopped, so the idle animation and the silence
                    // persist until the next move.
                    GetComponent<Animation>().CrossFade(IdleAnimation);
                    GetComponent<AudioSource>().Stop();
             
        }
    }
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Woman")
        {
            GameUI.instance.LoveButton.interactable = true;
        }
        if (other.tag == "Water")
        {
            GameUI.instance.WaterButton.interactable = true;
            inwater = true;
        }
        // Meat feeds through GameUI and replaces the AudioSource clip, which cuts off any step
        // sound.
        if (other.tag == "Meat")
        {
            GameUI.instance.AddFood();
            GetComponent<AudioSource>().clip = Eat_Meat;
            GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Meat has no exit handling, so only the buttons and inwater are reverted here.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Woman")
        {
            GameUI.instance.LoveButton.interactable = false;
        }
        if (other.tag == "Water")
        {
            GameUI.instance.WaterButton.interactable = false;
            inwater = false;
        }
    }
  
    // Joystick Control  Events
    void OnEnable()
    {
        EasyJoystick.On_JoystickMove += On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;

    }

    void OnDisable()
    {
        // Removing a handler that is not subscribed has no effect on a C# event.
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    void OnDestroy()
    {
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    void On_JoystickMoveEnd(MovingJoystick move)
    {
        // Move-end events from other joysticks are ignored.
        if (move.joystickName == "MovementJoystick")
        {
            Stop_Move = true;
        }
    }

    void On_JoystickMove(MovingJoystick move)
    {
        // Set before the joystick name is checked, so a move on any joystick enables attacks.
        canattack = true;
        // A new clip starts only when nothing is playing, so steps do not cut each other off.
        // Random.Range with int bounds excludes the upper bound, so every clip index can be
        // chosen.
        if (!GetComponent<AudioSource>().isPlaying && inwater == true && move.joystickName == "MovementJoystick")
        {
            GetComponent<AudioSource>().volume = 0.5F;
            GetComponent<AudioSource>().clip = Water_Walk_Sound[UnityEngine.Random.Range(0, Water_Walk_Sound.Length)];
            GetComponent<AudioSource>().Play();
        }

        // Running drains 0.01 energy per second, so going from 1 to below 0.1 takes about 90
        // seconds. GameUI then turns running off.
        if (move.joystickName == "MovementJoystick" && Run_Control == true)
        {
            Stop_Move = false;
            move.joystick.speed = new Vector2(40, 10); //RUN

            GetComponent<Animation>().CrossFade(RunAnimation);
            GameUI.instance.EnergyBar_Value -= Time.deltaTime * 0.01f;
            GameUI.instance.EnergyPlusBG.gameObject.SetActive(false);
            GameUI.instance.EnergyPlus.gameObject.SetActive(false);
            if (!GetComponent<AudioSource>().isPlaying && inwater == false)
            {
                GetComponent<AudioSource>().volume = 0.5F;
                GetComponent<AudioSource>().clip = Run_Sound[UnityEngine.Random.Range(0, Run_Sound.Length)];
                GetComponent<AudioSource>().Play();
            }


        }
        else if (move.joystickName == "MovementJoystick")
        {
            Stop_Move = false;
            move.joystick.speed = new Vector2(20, 5); //Walk
            
            GetComponent<Animation>().CrossFade(WalkAnimation);
            GameUI.instance.EnergyBar_Value += Time.deltaTime * 0.02f;
            
            if (!GetComponent<AudioSource>().isPlaying && inwater == false)
            {
                GetComponent<AudioSource>().volume = 1f;
                GetComponent<AudioSource>().clip = Walk_Sound[UnityEngine.Random.Range(0, Walk_Sound.Length)];
                GetComponent<AudioSource>().Play();
            }
        }
    }
}
