// Stands in for the player controller's MouseLook2 component, which this repository doesn't hold.
// The scripts only find it and switch it on and off.
using UnityEngine;

public class MouseLook2 : MonoBehaviour
{
}
