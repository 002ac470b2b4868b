using UnityEngine;

public class GoToMainScene : MonoBehaviour {

    public float NextSceneTime;
    private float timer;

    public bool logocontrol;
	// Use this for initialization
	void Start () {

       

        timer = NextSceneTime;
	
	}
	
	// Update is called once per frame
	void Update () {

        timer -= Time.deltaTime;
        if(timer < 0)
        {
            // With logocontrol set, the timer keeps falling below zero and the menu scene never
            // loads.
            if (!logocontrol)
            {
                timer = 0;
                Application.LoadLevel("MenuScene");
            }
            
        } 
		
	}
}
