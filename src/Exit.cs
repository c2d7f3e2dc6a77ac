/*
 * Quits the application when its collider is tapped and btnType is 1; with any other value the tap
 * only sets the latch.
 */
using UnityEngine;

public class Exit : MonoBehaviour {
	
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
			if(!detected)
			{
	          if (collider2D == Physics2D.OverlapPoint(touchPos))
			  {
					if(btnType == 1)
						{
						// Application.Quit is ignored in the Unity editor, so this only closes a
						// built player.
						Application.Quit();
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
