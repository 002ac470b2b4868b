/*
 * Tracks character level and XP, treating the PlayerPrefs keys CURRENTXP and CHARACTERLEVEL as the
 * saved state. Each frame it reloads both values, looks up the XP threshold for the level, and
 * levels up once XP reaches it. AddXP and AddLevel write back to the prefs. Timers hide the XP
 * popup after 1 second and the level-up effect after 6 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{

      public  static LevelManager instance;
    [Header("Definations")]
    public int CharacterLevel;
    public int CurrentXP;
    /// <summary>
    /// Entry i is the XP needed at level i+1. If the level has no matching entry, MaximumXP keeps
    /// its previous value.
    /// </summary>
    public List<int> MaximumXps=new List<int>();
    public int MaximumXP;
    public float plustimer;
    public float leveleffecttimer;
    public bool plustimecontrol;
    public bool leveleffecttimercontrol;

    [Header("Prefabs")]
    public GameObject XPPlus;
    public GameObject LevelUpEffect;
    void Start()
    {
      
    }
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    void Update()
    {

        // Any change to these fields that bypasses PlayerPrefs is overwritten here on the next
        // frame.
        CurrentXP = PlayerPrefs.GetInt("CURRENTXP");
        CharacterLevel = PlayerPrefs.GetInt("CHARACTERLEVEL");
        for(int i =0;i<MaximumXps.Count;i++)
        {
            if(CharacterLevel - 1 == i)
            {
                MaximumXP = MaximumXps [i];
            }
        }
        
        // For example, at level 2 with {100, 250}, reaching 250 XP moves to level 3 and resets XP
        // to 0. If MaximumXP is 0, the check passes every frame.
        if(CurrentXP >= MaximumXP)
        {
            
            AddLevel(true);
        }

        if(plustimecontrol == true)
        {
            plustimer += Time.deltaTime;
            if(plustimer > 1)
            {
                XPPlus.gameObject.SetActive(false);
                plustimer = 0;
                plustimecontrol = false;
            }
        }

        // This counts only while the flag is set. The check below then hides the effect.
        if(leveleffecttimercontrol == true)
        {
            leveleffecttimer += Time.deltaTime;
        }
        if(leveleffecttimer > 6)
        {
            LevelUpEffect.gameObject.SetActive(false);
            leveleffecttimer = 0;
            leveleffecttimercontrol = false;
        }
    }
   /// <summary>
   /// Leftover XP is dropped. For example, 260 XP at a threshold of 250 becomes 0.
   /// </summary>
   public void AddLevel(bool control)
   {
        if (control == true)
        {
            CharacterLevel++;
            PlayerPrefs.SetInt("CHARACTERLEVEL", CharacterLevel);
            PlayerPrefs.SetInt("CURRENTXP", 0);
            control = false;
            leveleffecttimercontrol = true;
            LevelUpEffect.gameObject.SetActive(true);
        }
   }


    /// <summary>
    /// Both the field and the prefs are updated, so the value Update reloads next frame is the
    /// same.
    /// </summary>
    public void AddXP(int XP)
    {
        XPPlus.gameObject.SetActive(true);
        plustimecontrol = true;
        CurrentXP = CurrentXP + XP;
        PlayerPrefs.SetInt("CURRENTXP", CurrentXP);
    }
   
}
