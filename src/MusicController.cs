using UnityEngine;

public class MusicController : MonoBehaviour
{

	// Use this for initialization
	void Awake()
	{
		// An unset "music" value returns 0, which mutes the source.
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("music");
	}

	void Start()
	{


	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
