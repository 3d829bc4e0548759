using UnityEngine;

/// <summary>
/// Mission clock: counts down from gameTime with game time, not below 0.
/// </summary>
public class Timer : MonoBehaviour
{
	public float gameTime;
	public float RemainingTime;

	void Start()
	{
		RemainingTime = gameTime;
	}

	void Update()
	{
		RemainingTime = Mathf.Max(0, RemainingTime - Time.deltaTime);
	}
}
