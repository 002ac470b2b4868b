/*
 * Each frame, copies HP from the parent's CharacterStatus into the shared GameUI enemy readout and
 * shows the name matching the chosen CharacterName.
 */
using UnityEngine;

public class EnemyStatus : MonoBehaviour {

    public enum CharacterName
    {
        Allosaurus = 0, Compsognathus = 1, Diplodocus = 2, Parasaurolophus = 3,
        Stegosaurus = 4, Triceratops = 5, Spinosaurus = 6, Velociraptor = 7, Tyrannosaurus = 8
    }

    public int EnemyHP;
    public string EnemyName;

    /// <summary>
    /// Every Awake overwrites this, so with several enemies it refers to the one that awoke last.
    /// </summary>
    public static EnemyStatus instance;

    public EnemyStatus.CharacterName charactername;

   

	// Use this for initialization
	void Start () {
	
	}

    void Awake()
    {
        instance = this;
    }
	
	// Update is called once per frame
	void Update () {

        // Needs a parent with a CharacterStatus component, which is looked up again every frame.
        EnemyHP = transform.parent.gameObject.GetComponent<CharacterStatus>().HP;

        // The maximum is always shown as 100, so 35 HP reads "35 / 100".
        GameUI.instance.EnemyHpValueText.text = EnemyHP + " / " + 100;
        GameUI.instance.EnemyHPBar.value = EnemyHP;

        // Each enum value maps to its own name; any value outside the enum leaves EnemyName
        // unchanged.
        switch(charactername)
	       {
		        case EnemyStatus.CharacterName.Allosaurus: EnemyName ="Allosaurus" ; break;
                case EnemyStatus.CharacterName.Compsognathus: EnemyName = "Compsognathus"; break;
                case EnemyStatus.CharacterName.Diplodocus: EnemyName = "Diplodocus"; break;
                case EnemyStatus.CharacterName.Parasaurolophus: EnemyName = "Parasaurolophus"; break;
                case EnemyStatus.CharacterName.Stegosaurus: EnemyName = "Stegosaurus"; break;
                case EnemyStatus.CharacterName.Triceratops: EnemyName = "Triceratops"; break;
                case EnemyStatus.CharacterName.Spinosaurus: EnemyName = "Spinosaurus"; break;
                case EnemyStatus.CharacterName.Velociraptor: EnemyName = "Velociraptor" ; break;
                case EnemyStatus.CharacterName.Tyrannosaurus: EnemyName = "Tyrannosaurus"; break;
		
	       }
        GameUI.instance.EnemyNameText.text = EnemyName;
        
        

        

        
	
	}
}
