/*
 * Food eaten by holding a touch on it. The Animator starts frozen and, for btnType 0 once isEating
 * is set, runs with the eating sound only while the finger stays down. OnAnimEnd deactivates the
 * object.
 */
using UnityEngine;

public class Eating : MonoBehaviour {
	
	public int btnType = -1;
	private bool detected = false;
	
	private Animator anim;
	
	void Start () {
	anim = GetComponent(typeof(Animator)) as Animator;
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
				// Only btnType 0 sets the latch before the check below, so any other value never
				// starts the animation.
				if(btnType == 0)
				  {
				  detected = true;
				  }
				  else
				  {
				  anim.speed = 0;
				  }
				  
				  if(detected == true && AppController.isEating == true)
				  {
				  	if(AppController.isMusic && !audio.isPlaying)
		  				gameObject.audio.Play ();
		  			
				  	anim = GetComponent(typeof(Animator)) as Animator;
					anim.speed = 1;
				  }
			  }
			  detected = true;
	        }
	        break;

	        case TouchPhase.Canceled:
	        case TouchPhase.Ended:
	          if(detected)
			  {
				// Releasing pauses both sound and animation, so eating resumes from the same frame
				// on the next hold.
				gameObject.audio.Stop();
	            anim.speed = 0;
				detected = false;
			  }
	          break;
	      }
	    } 
	}
	
	void OnAnimEnd ()
	{
		gameObject.SetActive(false);
		}
	
	void Main () {
	}
}
