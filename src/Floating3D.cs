/*
 * Moves the object along an accelerating path: the target advances by PositionDirection, which
 * grows by PositionMult each second.
 */
using UnityEngine;

public class Floating3D : MonoBehaviour {

    private Vector3 positionTemp;

    public Vector3 PositionMult;
    public Vector3 PositionDirection;

    FloatingText floatingtext;
    // Use this for initialization
    void Start()
    {
        positionTemp = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

        positionTemp += PositionDirection * Time.deltaTime;
        PositionDirection += PositionMult * Time.deltaTime;

        // Covering half the gap each frame makes the object trail the target smoothly.
        transform.position = Vector3.Lerp(transform.position, positionTemp, 0.5f);

    }
}
