using UnityEngine;

public class translation : MonoBehaviour {

	public Animator x;

	// Use this for initialization
	void Start () {
		// The roll animation starts 2 seconds after spawn.
		Invoke ("StartRoll",2);
	}
	
	// Update is called once per frame
	void Update () {
		// Moves forward at 50 units per second in local space.
		transform.Translate (Vector3.forward * Time.deltaTime*50);
	}
	void StartRoll() {
		x.SetBool ("Multiroling", true);
	}
}
