/*
 * Flavor choice: a tap stores btnType as AppController.flavorNumber and shows the next button.
 */
using UnityEngine;

public class FlavorBtn : MonoBehaviour {

	private bool detected = false;
	public int btnType;
	
	public GameObject btnNext;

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
				if(AppController.isMusic)
				AppController.ClickSound ();

				// ShowChosenFruit and KnifeCutting index their arrays with this value, so btnType
				// is expected to be one of 0 to 3 in their order.
				AppController.flavorNumber = btnType;
				btnNext.SetActive(true);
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
