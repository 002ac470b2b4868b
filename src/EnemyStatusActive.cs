/*
 * Shows this enemy's Status object and the shared GameUI enemy panel while an object tagged Player
 * is inside this trigger, and hides both when it leaves.
 */
using UnityEngine;

public class EnemyStatusActive : MonoBehaviour {

    public GameObject Status;

    

	// Update is called once per frame
	void Update () {

	}

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player") {
            Status.gameObject.SetActive(true);
            GameUI.instance.EnemyDefination.gameObject.SetActive(true);
        }
        

        
    }

    void OnTriggerExit(Collider other)
    {

        if (other.tag == "Player")
        {
            Status.gameObject.SetActive(false);
            GameUI.instance.EnemyDefination.gameObject.SetActive(false);
        }
        
    }
}
