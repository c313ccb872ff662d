// Stand-in for the Realistic Car Controller asset, not its code: no car physics runs here, so the
// ride's speed is what host/'s `speed` command sets, and the steering settings are two flags.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	/// <summary>
	/// km/h.
	/// </summary>
	public float speed;
}

public class RCC_Settings
{
	static RCC_Settings instance;

	public bool useAccelerometerForSteering;

	public bool useSteeringWheelForSteering;

	public static RCC_Settings Instance
	{
		get { return instance ?? (instance = new RCC_Settings()); }
	}
}
