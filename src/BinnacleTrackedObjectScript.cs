using UnityEngine;
using UnityEngine.UI;

// put this script on your tracked objects
public class BinnacleTrackedObjectScript : MonoBehaviour
{
    // this is the radar marker image, reference the radar marker prefab
    public Image radarMarkerImage;

    void Start()
    {
        // register this object with the binnacle script - so marker is created and added to the radar
        BinnacleScript.RegisterRadarObject(gameObject, radarMarkerImage);
    }

    // cleanup, remove the radar gameObject and its radar object representation
    void OnDestroy()
    {
        // Keyed by the same gameObject passed to RegisterRadarObject in Start, so the marker goes
        // with its object.
        BinnacleScript.RemoveRadarObject(gameObject);
    }
}
