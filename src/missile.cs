/*
 * A projectile that explodes on impact or after a 3 s timeout. Start caches every "cub" object and
 * schedules the timeout explosion and self-destruction. A direct hit on a cub destroys it, while
 * any other contact not tagged "arms" destroys each cached cub within 20 units after 0.45 s.
 */
using UnityEngine;

public class missile : MonoBehaviour {

	public GameObject maxExplosion;
	public GameObject[] cubes;

	// Use this for initialization
	void Start () {
		cubes = GameObject.FindGameObjectsWithTag ("cub");
		Invoke ("FinalExplosion",3f);
		Destroy (gameObject,3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision col) {
		print ("collision");
		if (col.gameObject.tag == "cub") {
			ContactPoint contact = col.contacts [0];
			GameObject explosion = (GameObject)Instantiate (maxExplosion, contact.point, transform.rotation);
			Destroy (col.gameObject);
			Destroy (gameObject);
			Destroy (explosion, 1f);
		}
		else if (col.gameObject.tag != "arms") {
			ContactPoint contact = col.contacts [0];
			GameObject explosion = (GameObject)Instantiate (maxExplosion, contact.point, transform.rotation);

			
			for (int i = 0; i < cubes.Length; i++) {
				// Cached cubs may already be destroyed, which the null check skips.
				if (cubes[i] != null)
                {
					float distance = Vector3.Distance (cubes [i].transform.position, contact.point);
					
					if (distance < 20) {
						Destroy (cubes[i], 0.45f);
					}		

				}
				
			}
			Destroy (explosion, 1f);
			Destroy (gameObject);
		}
	}

	void FinalExplosion () {
		GameObject explosion = (GameObject) Instantiate(maxExplosion, transform.position, transform.rotation);
		Destroy (explosion, 1f);
	}
}
