// Stand-in for the weapon system package's launcher, which can't be had: fires from alternate sides.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
	public int Ammo;
	public int currentOuter;
	public static bool Gmissile_to_fire;

	public void Shoot()
	{
		if (Ammo > 0)
		{
			print((Gmissile_to_fire ? "guided missile" : "missile") + " fired from side " + currentOuter);
			Ammo--;
			currentOuter = 1 - currentOuter;
		}
	}
}
