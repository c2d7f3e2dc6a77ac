/*
 * While AppController.ScrollerEnable is false, a tap plays the click. For btnType 1 it also sets
 * isEating so Eating objects respond to touches.
 */
using UnityEngine;

public class EndButtons : MonoBehaviour {

	private bool detected = false;
	public int btnType;
	
	void Update () {
	  if(Input.touchCount == 1)
	    {
	      Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
	      Vector2 touchPos = new Vector2(wp.x, wp.y);
	      switch(Input.GetTouch(0).phase)
	      {
	        case TouchPhase.Began:
			if(!detected)
			{
	          if (collider2D == Physics2D.OverlapPoint(touchPos))
			  {
				// Nothing happens while ScrollerEnable is true, though the latch below is still
				// set.
				if(detected == false)
				if(AppController.ScrollerEnable == false)
				{
				if(AppController.isMusic)
				AppController.ClickSound ();

				if(btnType == 1)
				AppController.isEating = true;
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
