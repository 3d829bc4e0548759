/*
 * Shows a message letter by letter on start. Once canopyDown fires, it plays its sounds, lowers
 * the Canopy animator and half a second later calls Load. Load loads the scene named by the
 * "level" preference asynchronously, while Update reveals loadingbar and fills fillbar with the
 * progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Mission2 : MonoBehaviour
{
	public Animator Canopy;
	private bool canopyClosed;

	// Use this for initialization
	void Awake()
	{
		// Load runs its body only while this is false, so at most one load starts.
		loadStarted = false;
	}

	void Start()
	{
		// The bar stays hidden until Update sees a load under way.
		loadingbar.SetActive(false);
		fillbar.fillAmount = 0;
		StartCoroutine(TypeText());
	}
	
	// Update is called once per frame
	AsyncOperation stageLoad;
	public Transform bar;
	public AudioClip ButtonClick, CanopyDownSound;
	bool loadStarted;
	public Image fillbar;
	public GameObject loadingbar;

	void Update()
	{
		if (stageLoad != null)
		{
			loadingbar.SetActive(true);
			// The fill equals progress; for example, 0.45 fills 45 percent.
			fillbar.fillAmount = stageLoad.progress;
			print(stageLoad.progress + "dhfdhsafgajlhgkjd");
		}
	}


	IEnumerator TypeText()
	{


		foreach (char letter in message.ToCharArray())
		{

			textComp.text += letter;
			if (typeSound1)
				AudioSource.PlayClipAtPoint(typeSound1, Vector3.zero);
			// Each letter takes one frame plus letterPause seconds; at the default 0.2, ten
			// letters take just over two seconds.
			yield return 0;
			yield return new WaitForSeconds(letterPause);

		}
	}


	public AudioClip typeSound1;


	public string message;
	public Text textComp;
	public float letterPause = 0.2f;


	public void LoadLevel(string name)
	{

		AudioSource.PlayClipAtPoint
			(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));

		Application.LoadLevel("mission2");
		PlayerPrefs.SetString("level", name);

	}

	public void Load()
	{
		if (!loadStarted)

		{
			// An unset preference yields an empty scene name.
			stageLoad = Application.LoadLevelAsync(PlayerPrefs.GetString("level", string.Empty));
			StartCoroutine(WaitForLoad());
			loadStarted = true;
		}
	}


	public void canopyDown()
	{

		if (!canopyClosed)
		{
			AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			AudioSource.PlayClipAtPoint(CanopyDownSound, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			if (Canopy)
			{
				print(Canopy.GetInteger("CockpitDown"));
				Canopy.SetInteger("CockpitDown", 1);
				print(Canopy.GetInteger("CockpitDown"));
			}

			Invoke("Load", 0.5f);
			canopyClosed = true;

		}
	}

	IEnumerator WaitForLoad()
	{

		yield return stageLoad;

	}
}
