using UnityEngine;

public class FloatingText : MonoBehaviour
{
}
