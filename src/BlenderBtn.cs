/*
 * Blender control whose Animator starts frozen. Once the fruits, sugar and water objects are all
 * active, it unfreezes and marks EnableNextItem. After that, a tap sets the Rotate parameter,
 * shows the blender animation and hides the three ingredients.
 */
using UnityEngine;

public class BlenderBtn : MonoBehaviour {
	
	private bool detected = false;
	
	private Animator anim;
	private bool StartBlending = false;
	
	public GameObject BlenderAnim;
	
		public GameObject fruits;
		public GameObject Sugar;
		public GameObject Water;
		
	void Start () {
	anim = GetComponent(typeof(Animator)) as Animator;
	anim.speed = 0;
	}
	
	void Update () {
	
		if(fruits.activeInHierarchy && Sugar.activeInHierarchy && Water.activeInHierarchy)
		{
			// Testing EnableNextItem makes this run once, and setting it true here also stops
			// DragToPlayAnim from accepting further ingredient drags.
			if(AppController.EnableNextItem == false)
			{
				anim.speed = 1;
				StartBlending = true;
				
				AppController.EnableNextItem = true;
			}
		}
		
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
				// StartBlending stays false until all three ingredients are in, so taps before
				// then only set the latch.
				if(detected == false)
				if(StartBlending == true)
				{
				if(AppController.isMusic)
				AppController.ClickSound ();

				anim.SetFloat("Rotate", 1);
				
				BlenderAnim.SetActive(true);
				fruits.SetActive(false);
				Sugar.SetActive(false);
				Water.SetActive(false);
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
