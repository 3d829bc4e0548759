using UnityEngine;

/// <summary>
/// c is true while the view that hides the gauges is in use.
/// </summary>
public class CameraSwitch : MonoBehaviour
{
	public bool c;
}
