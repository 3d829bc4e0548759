// Stand-in for the weapon system package's damage manager, which can't be had.
using UnityEngine;

public class DamageManager : MonoBehaviour
{
	public int HP = 100;

	void Update()
	{
		if (HP <= 0)
			Destroy(gameObject);
	}
}
