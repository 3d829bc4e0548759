using UnityEngine;

/// <summary>
/// Keeps the tilt that counts as level.
/// </summary>
public class AccelerometerCalibrator
{
	public static Vector3 rest;

	public static void Calliberate()
	{
		rest = Input.acceleration;
	}
}
