/*
 * Draggable knife that cuts the chosen fruit. On release over ObjectToCollide, while isCuttingDone
 * is false, it plays its sound and advances the piece array picked by flavorNumber one step,
 * hiding piece cuts and showing piece cuts + 1. After the last cut it shows the next button and
 * sets isCuttingDone, which stops further cutting. The knife snaps back to its start position
 * after every release.
 */
using UnityEngine;

public class KnifeCutting : MonoBehaviour {
	
	public GameObject[] PineApplePieces;
	public GameObject[] StawberryPieces;
	public GameObject[] ApplePieces;
	public GameObject[] OrangePieces;
	
	private bool detected = false;
	
	private Vector2 offset = new Vector2(0, 0);
	
	public GameObject ObjectToCollide;
	public GameObject btnNext;
	
	private Vector3 initialPosition;	
	[System.NonSerialized]
	
	private static int cuts = 0;

    void Start()
    {
    cuts = 0;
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
          // Unlike DragToPlayAnim, pickup here does not check EnableNextItem.
          if (collider2D == Physics2D.OverlapPoint(touchPos) && !detected)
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

        // Canceled falls through to Ended, so a cancelled drag over the fruit still counts as a
        // cut.
        case TouchPhase.Canceled:

        case TouchPhase.Ended:
          if(detected)
          {
            if(gameObject.renderer.bounds.Intersects(ObjectToCollide.renderer.bounds) && AppController.isCuttingDone == false)
            {
				if(AppController.isMusic)
					audio.Play ();
									
              // With cuts at 0, piece 0 hides, piece 1 shows and cuts becomes 1. A fruit finishing
              // after three cuts therefore needs at least four piece objects.
              if(AppController.flavorNumber == 0)
              {
              PineApplePieces[cuts].SetActive(false);
              PineApplePieces[cuts + 1].SetActive(true);

              transform.position = initialPosition;
              
              cuts++;
              }
              
              else
              if(AppController.flavorNumber == 1)
              {
              StawberryPieces[cuts].SetActive(false);
              StawberryPieces[cuts + 1].SetActive(true);

              transform.position = initialPosition;
              
              cuts++;
              
              // Strawberry finishes after two cuts and needs three pieces; isCuttingDone then
              // blocks a third cut, so the check below never sees it reach 3.
              if(cuts == 2)
              {
                                btnNext.SetActive(true);
                                AppController.isCuttingDone = true;
	            }
	 			}

              else
              if(AppController.flavorNumber == 2)
              {
              ApplePieces[cuts].SetActive(false);
              ApplePieces[cuts + 1].SetActive(true);

              transform.position = initialPosition;
              
              cuts++;
              }
              
              else
              if(AppController.flavorNumber == 3)
              {
              OrangePieces[cuts].SetActive(false);
              OrangePieces[cuts + 1].SetActive(true);

              transform.position = initialPosition;
              
              cuts++;
              }
               
                // Pineapple, apple and orange finish here on the third cut. If flavorNumber
                // matches none of 0 to 3, no piece changes and cuts stays put, though the sound
                // still plays.
                if(cuts == 3)
                {
                  btnNext.SetActive(true);
                  AppController.isCuttingDone = true;
                }
                transform.position = initialPosition;
            }
             detected = false;
          }
       break;
      }
    }
  }

	void Main () {
	}
}
