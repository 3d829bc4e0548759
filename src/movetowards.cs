using UnityEngine;

public class movetowards : MonoBehaviour {
	
	public Transform Target;
	// Use this for initialization
	void Start () {
		// Needs a MissionComplete object in the scene when this starts.
		Target = GameObject.FindGameObjectWithTag ("MissionComplete").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Moves toward the target at 15 units per second without overshooting.
		transform.position = Vector3.MoveTowards (transform.position, Target.position, Time.deltaTime * 15);
	}
}
