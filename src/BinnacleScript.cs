using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// put this script on the radar panel
public class BinnacleScript : MonoBehaviour
{
    public static BinnacleScript instance;
    public static List<RadarObject> radObjects = new List<RadarObject>();
    public float mapScale = 1;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    public static void RegisterRadarObject(GameObject o, Image i)
    {
        Image image = Instantiate(i);
        image.transform.parent = instance.transform;
        radObjects.Add(new RadarObject() { owner = o, icon = image });
    }
    public static void RemoveRadarObject(GameObject o)
    {
        RadarObject radarObject = radObjects.Find(r => r.owner == o);
        Destroy(radarObject.icon.gameObject);
        radObjects.Remove(radarObject);
    }
    // each marker sits on the radar as its owner stands from the player, seen from above
    void Update()
    {
        foreach (RadarObject radarObject in radObjects)
        {
            Vector3 offset = (radarObject.owner.transform.position - MainCharacterMovement.instance.transform.position) * mapScale;
            radarObject.icon.transform.position = transform.position + new Vector3(offset.x, offset.z, 0);
        }
    }
}
