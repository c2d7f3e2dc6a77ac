/*
 * Background music that outlives scene loads. Awake adds a looping AudioSource at 0.7 volume and
 * keeps the object alive, but only when sound is on and no earlier instance has started.
 */
using UnityEngine;

public class GamePlaySound : MonoBehaviour {

	public AudioClip SoundClip;
	private AudioSource SoundSource;
	[System.NonSerialized]
	public static bool AudioBegin = false;
	
		void Awake (){
		
		if(AppController.isSound == true)
		{
		
		if(AudioBegin == false)
		{
		
			DontDestroyOnLoad(gameObject);
	
			SoundSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
			SoundSource.loop = true;
			SoundSource.clip  = SoundClip;
			SoundSource.volume  = .7f;
			SoundSource.Play ();
		
			AudioBegin = true;
			}
		}
		}
	
	void Start () {
		}
	
	void Update () {
	
	}
	
	void Main () {
	}
}
