using UnityEngine;

/// <summary>
/// Eases its object's x and y toward the target each frame; z stays.
/// </summary>
public class SmoothFollow2D1 : MonoBehaviour
{
	public Transform target;

	void Update()
	{
		if (target)
		{
			transform.position = new Vector3(Mathf.Lerp(transform.position.x, target.position.x, Time.deltaTime * 5),
				Mathf.Lerp(transform.position.y, target.position.y, Time.deltaTime * 5), transform.position.z);
		}
	}
}
