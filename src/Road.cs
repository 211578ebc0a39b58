using UnityEngine;

// One piece of the endless road, set in the scene: Code names its kind, Size is its length along z.
public class Road : MonoBehaviour
{
    public string Code;
    public float Size;
}
