/*
 * Handlers that play or stop this object's audio, show the next button or the flavor object, and
 * clear AppController.EnableNextItem so later steps can use it again.
 */
using UnityEngine;

public class Anim : MonoBehaviour {




	
	void Play () {
	
	// Starting audio is gated on the music flag, so with music off nothing plays.
	if(AppController.isMusic)
		audio.Play ();
		}
		
		void Stop ()
		{
			if(audio.isPlaying)
			audio.Stop();
		}
		
		public GameObject btnNext;
		public GameObject flavor;
		void NextButton()
		{
			btnNext.SetActive(true);
		}
		
		void BlenderAnimsEnd()
		{
		AppController.EnableNextItem = false;
		}
		
		void FlavorPouringStart()
		{
		flavor.SetActive(true);
		}
		
		void MainMenu()
		{
		flavor.SetActive(true);
		}
		
	void Main () {
	
	}
}
