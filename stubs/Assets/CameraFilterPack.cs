// Stand-in for the two Camera Filter Pack filters the game uses, not the asset's code: nothing is
// rendered here, so a filter's enabled state is the effect and host/ prints it.
using UnityEngine;

public class CameraFilterPack_Blur_Radial_Fast : MonoBehaviour
{
}

public class CameraFilterPack_Distortion_ShockWave : MonoBehaviour
{
}
