/*
 * Menu music. Each Awake forces both AppController flags on and starts a looping AudioSource, kept
 * in a static so MainMenu can stop and restart it without a reference.
 */
using UnityEngine;

public class MainMenuSound : MonoBehaviour {

public AudioClip SoundClip;
[System.NonSerialized]
public static AudioSource SoundSource;
	
	
		void Awake (){
		
		AppController.isMusic = true;
		AppController.isSound = true;

		SoundSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		SoundSource.loop = true;
		SoundSource.clip  = SoundClip;
		
		if(AppController.isSound == true)
		SoundSource.Play ();
		}
	
	void Start () {
		
		}
	
	void Update () {
	
	}


		/// <summary>
		/// Acts on the source of whichever instance woke last.
		/// </summary>
		public static void StopSound()
		{
		SoundSource.Stop ();
		}
		
		public static void PlaySound()
		{
		SoundSource.Play ();
		}
	void Main () {
	}
}
