/*
 * Tapping this collider plays the click and unfreezes the Animator on this object or its nearest
 * parent. Nothing here freezes it again, so one tap lets the animation run on.
 */
using UnityEngine;

public class TouchItems : MonoBehaviour {
private bool detected = false;
	
	private Animator anim;
	
		void Start () {
		
		// GetComponentInParent checks this object first, so a local Animator wins over a parent's.
		anim = GetComponentInParent(typeof(Animator)) as Animator;
		anim.speed = 0;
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
				if(AppController.isMusic)
					AppController.ClickSound ();
				anim.speed = 1;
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
