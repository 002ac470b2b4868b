using UnityEngine;

public class Rotation : MonoBehaviour {

    public Vector3 RotationAxis;

    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // RotationAxis holds degrees per second around each axis, scaled by frame time.
        this.transform.Rotate(RotationAxis * Time.deltaTime);
	
	}
}
