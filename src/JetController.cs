using UnityEngine;

/// <summary>
/// Measures the jet's speed from how far it moved, and marks it landed once it is at or below
/// the ground.
/// </summary>
public class JetController : MonoBehaviour
{
	public float sp;
	public static bool Landed;
	Vector3 last;

	void Start()
	{
		Landed = false;
		last = transform.position;
	}

	void Update()
	{
		if (Time.deltaTime > 0)
		{
			sp = Vector3.Distance(transform.position, last) / Time.deltaTime;
		}
		last = transform.position;
		if (transform.position.y <= 0)
		{
			Landed = true;
		}
	}
}
