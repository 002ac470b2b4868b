/*
 * Holds a prefab, a copy count defaulting to 1000, and one random rotation value per axis.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TerrainRand : MonoBehaviour {

    public GameObject prefab;
    public int count = 1000;
    public float randomRotationX;
    public float randomRotationY;
    public float randomRotationZ;
}
