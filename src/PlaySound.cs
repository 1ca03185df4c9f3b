/*
 * Keeps one PlaySound that persists across scenes and plays effects through AS only while the
 * Sound preference is 1.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
	public static PlaySound Psound;
	public static AudioClip bgm;
	public AudioSource AS;
	public AudioClip[] soundtype = new AudioClip[4];
	public AudioClip bgmClip;

	void Start()
	{
		if(Psound == null)
		{
			Psound = this.gameObject.GetComponent<PlaySound>();
			DontDestroyOnLoad(this.gameObject);
		}
		
		else
		{
			DestroyImmediate(this.gameObject);
		}
		// This runs on both branches, so whichever Start ran most recently sets the shared bgm
		// clip.
		bgm = bgmClip;
	}

	public void playsound(int type)
	{

		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AS.PlayOneShot (soundtype [type]);
		}
	}

	public void testSound ()
	{
		int count = PlayerPrefs.GetInt ("testSount");
		if (count == 0) {
			AS.Stop();
			count=1;
		} else {
			AS.Play ();
			count=0;
		}
		PlayerPrefs.SetInt ("testSount",count);
	}

	public void setValue(int n)
	{
		// Maps a 0 to 100 value to volume, e.g. 50 gives 0.5.
		AS.volume = n / 100.0f;
	}
}
