/*
 * On wake, destroys the persistent gameplay music object and clears AudioBegin, so a later
 * GamePlaySound starts fresh.
 */
using UnityEngine;

public class StopGamePlay : MonoBehaviour {


	void Awake(){
	
	
	GameObject gameplayMusic = GameObject.Find("GamePlaySound");
			if(gameplayMusic)
			{
				GamePlaySound.AudioBegin = false;
				Destroy(gameplayMusic);	
			} 
	}

	void Start () {
	}
	
	void Update () {
	
	}
	
	void Main () {
	}
}
