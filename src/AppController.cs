/*
 * Keeps its object across level loads, gives it the shared click AudioSource, and holds static
 * flags that scripts read and set between levels.
 */
using UnityEngine;

public class AppController : MonoBehaviour {

public AudioClip SoundClip;
[System.NonSerialized]
public static AudioSource SoundSource;

	public static bool isMusic;
	public static bool isSound;
	public static bool isEating;
	public static bool isCuttingDone;
	public static bool ScrollerEnable;
	public static bool EnableNextItem;
	/// <summary>
	/// -1: none chosen.
	/// </summary>
	public static int flavorNumber = -1;

		void Awake (){

		DontDestroyOnLoad(gameObject);

		SoundSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		SoundSource.clip  = SoundClip;
		}

		public static void ClickSound()
		{
		SoundSource.Play ();
		}
}
