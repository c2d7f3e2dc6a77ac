/*
 * Draggable ingredient that can only be picked up while EnableNextItem is false. On release, if
 * its renderer bounds overlap ObjectToCollide, it hides itself, shows AnimObj and sets
 * EnableNextItem. That blocks every other drag until the flag is cleared.
 */
using UnityEngine;

public class DragToPlayAnim : MonoBehaviour {
	
	private bool detected = false;
	
	/// <summary>
	/// Object minus touch point at pickup: an object at (2, 1) touched at (1.5, 0.5) gives (0.5,
	/// 0.5). A later touch at (3, 3) then places it at (3.5, 3.5), so it does not jump to the
	/// finger.
	/// </summary>
	private Vector2 offset = new Vector2(0, 0);
	
	public GameObject ObjectToCollide;
	public GameObject AnimObj;
	
	
		private Vector3 initialPosition;	
	
    void Start()
    {
      initialPosition = transform.position;
    }
	
    void Update()
    {
    if(Input.touchCount == 1)
    {
      Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
      Vector2 touchPos = new Vector2(wp.x, wp.y);
      switch(Input.GetTouch(0).phase)
      {
        case TouchPhase.Began:
         {
          if (collider2D == Physics2D.OverlapPoint(touchPos) && !detected && AppController.EnableNextItem == false)
          {
				if(AppController.isMusic)
					AppController.ClickSound ();
					
              offset = new Vector2(transform.position.x - touchPos.x,
                                   transform.position.y - touchPos.y);
              detected = true;
          }
        }
        break;

        case TouchPhase.Moved:
          if (detected)
            transform.position = new Vector3(touchPos.x + offset.x,
                                             touchPos.y + offset.y,
                                             transform.position.z);
          break;

        // Canceled falls through to Ended, so a cancelled touch is dropped the same way as a
        // release.
        case TouchPhase.Canceled:

        case TouchPhase.Ended:
          if(detected)
          {
                // Bounds are axis-aligned boxes, so overlapping corners count as a hit even where
                // the sprites do not touch.
                if(gameObject.renderer.bounds.Intersects(ObjectToCollide.renderer.bounds))
                {
                  	gameObject.SetActive(false);
				  	AnimObj.SetActive(true);
				  	AppController.EnableNextItem = true;
                }

            // Runs on hit or miss, so the object always returns home; after a hit it is already
            // inactive.
            transform.position = initialPosition;
            detected = false;
          }
          break;
      }
    }
  }

	void Main () {
	}
}
