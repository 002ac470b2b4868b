/*
 * Pairs a radar icon with the scene object it represents.
 */
using UnityEngine;
using UnityEngine.UI;


public class RadarObject
{
    public RadarObject()
    {
    }

    public Image icon { get; set; }

    public GameObject owner { get; set; }

}
