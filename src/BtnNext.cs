/*
 * Next button whose effect depends on btnType. 0 plays the click and loads scene lvlNum, and 1
 * swaps the topping object for the eating object in the same scene. Other values do nothing
 * besides setting the latch.
 */
using UnityEngine;

public class BtnNext : MonoBehaviour {
	
	public int btnType;
	public int lvlNum;
	private bool detected = false;
	
	public GameObject topping;
	public GameObject eating;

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
				// The two btnType tests are separate ifs, but each value matches at most one of
				// them, so a tap runs a single branch.
				if(btnType == 0)
					{
				
					if(AppController.isMusic)
					AppController.ClickSound ();
					
					Application.LoadLevel(lvlNum);
					}
				
				if(btnType == 1)
					{
				if(AppController.isMusic)
					AppController.ClickSound ();
				
	          topping.SetActive(false);
	          eating.SetActive(true);
			  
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
