/*
 * Returns to scene 1 when its collider is tapped and btnType is 1. It plays the click, tears down
 * the persistent gameplay music and resets the shared AppController progress flags so the next
 * round starts fresh.
 */
using UnityEngine;

public class BackToMain : MonoBehaviour {
	
	public int btnType;
	private bool detected = false;

	void Start () {
	
	}
	
	void Update () {
	  if(Input.touchCount == 1)
	    {
	      Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
	      Vector2 touchPos = new Vector2(wp.x, wp.y);
	      switch(Input.GetTouch(0).phase)
	      {
	        case TouchPhase.Began:
			// The latch is set whether or not this collider was hit, so a held touch fires at most
			// once and only a release clears it.
			if(!detected)
			{
	          if (collider2D == Physics2D.OverlapPoint(touchPos))
			  {
				if(btnType == 1)
				{
					if(AppController.isSound)
					{
						AppController.ClickSound ();
					}
					// AudioBegin is cleared before the destroy so that the next GamePlaySound to
					// wake starts the music again instead of skipping it.
					GameObject gameplaysound = GameObject.Find("GamePlaySound");
					if(gameplaysound)
					{
						GamePlaySound.AudioBegin = false;
						Destroy(gameplaysound);	
					}
					AppController.isEating = false;
					AppController.isCuttingDone = false;
					AppController.ScrollerEnable = false;
					AppController.EnableNextItem = false;
					// -1 lies outside the 0 to 3 range other scripts use to index flavors, so no
					// flavor stays selected.
					AppController.flavorNumber = -1;
					Application.LoadLevel(1);
				}
			  }
			  detected = true;
	        }
	        break;

	        case TouchPhase.Canceled:
	        case TouchPhase.Ended:
	          if(detected)
	            detected = false;
	          break;
	      }
	    }
	}
	
	void Main () {
	}
}
