// Stands in for the player controller's FootstepManager component, which this repository doesn't
// hold. The scripts only find it and switch it on and off.
using UnityEngine;

public class FootstepManager : MonoBehaviour
{
}
