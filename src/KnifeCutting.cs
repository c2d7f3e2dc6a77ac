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
	
	private static int i = 0;

    void Start()
    {
    i = 0;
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

        case TouchPhase.Canceled:

        case TouchPhase.Ended:
          if(detected)
          {
            if(gameObject.renderer.bounds.Intersects(ObjectToCollide.renderer.bounds) && AppController.isCuttingDone == false)
            {
				if(AppController.isMusic)
					audio.Play ();
									
              if(AppController.flavorNumber == 0)
              {
              PineApplePieces[i].SetActive(false);
              PineApplePieces[i + 1].SetActive(true);

              transform.position = initialPosition;
              
              i++;
              }
              
              else
              if(AppController.flavorNumber == 1)
              {
              StawberryPieces[i].SetActive(false);
              StawberryPieces[i + 1].SetActive(true);

              transform.position = initialPosition;
              
              i++;
              
              if(i == 2)
              {
                                btnNext.SetActive(true);
                                AppController.isCuttingDone = true;
	            }
	 			}

              else
              if(AppController.flavorNumber == 2)
              {
              ApplePieces[i].SetActive(false);
              ApplePieces[i + 1].SetActive(true);

              transform.position = initialPosition;
              
              i++;
              }
              
              else
              if(AppController.flavorNumber == 3)
              {
              OrangePieces[i].SetActive(false);
              OrangePieces[i + 1].SetActive(true);

              transform.position = initialPosition;
              
              i++;
              }
               
                if(i == 3)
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
