/*
 * Spawns one randomly chosen drop prefab, offset by 5 units up, left and back, when this object
 * starts.
 */
using UnityEngine;

public class DropMeat : MonoBehaviour {
    public GameObject[] ItemDropAfterDead;
	// Use this for initialization
    void Start()
    {
        if (ItemDropAfterDead.Length > 0)
        {
            // Integer Random.Range excludes the maximum, so the index runs from 0 to Length - 1.
            int TempEnemyDrop = Random.Range(0, ItemDropAfterDead.Length);

            if (ItemDropAfterDead[TempEnemyDrop] != null)
            {
                Instantiate(ItemDropAfterDead[TempEnemyDrop], 
                    this.gameObject.transform.position + Vector3.up * 5 + Vector3.left * 5 + Vector3.back*5,
                    this.gameObject.transform.rotation);
            }

        }
    }

      
}
