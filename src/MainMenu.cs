/*
 * Main menu button driven by btnType. 0 stops the menu music and loads scene lvlNumber, 1 toggles
 * sound and the menu music, and 2 toggles AppController.isMusic. 3 and 4 open store pages. The
 * toggles swap between changeSprite and the sprite found at start.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public int btnType;
	public int lvlNumber;
	
	private bool detected = false;
	
	public 	Sprite changeSprite;
	private SpriteRenderer spriteChange;
	private Sprite defaultSprite;
	
		/// <summary>
		/// Per-instance and always starting true, so they are not read back from AppController when
		/// the scene reloads.
		/// </summary>
		private bool soundOn = true;
		private bool musicOn = true;
	
	/// <summary>
	/// Fetched in Awake so Start can record the current sprite as the default.
	/// </summary>
	void Awake ()
	{
	
	spriteChange = GetComponent(typeof(SpriteRenderer))as SpriteRenderer;
	}
	
	void Start ()
	{
	defaultSprite = spriteChange.sprite;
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
				if(btnType == 0)
					{
					if(AppController.isMusic)
					AppController.ClickSound ();
					
						MainMenuSound.StopSound();
						Application.LoadLevel(lvlNumber);
						}
				else
				if(btnType == 1)
				{
					// The else below pairs with the soundOn test, not this one, so both halves
					// only run when lvlNumber is 0.
					if(lvlNumber == 0)
						if(soundOn == true)
						{
						if(AppController.isMusic)
						AppController.ClickSound ();
						
						spriteChange.sprite = changeSprite;
						soundOn = false;
						AppController.isSound = false;
	
						MainMenuSound.StopSound();
						}
					else
						{
						if(AppController.isMusic)
						AppController.ClickSound ();

						spriteChange.sprite = defaultSprite;
						soundOn = true;
						AppController.isSound = true;
						if(AppController.isSound == true)
						MainMenuSound.PlaySound();
						}
				}
				else
				if(btnType == 2)
				{
				if(lvlNumber == 0)
						if(musicOn == true)
						{
						// Turning music off still clicks because the flag is cleared afterwards.
						// Turning it back on gives no click, because the old false value is tested
						// first.
						if(AppController.isMusic)
						AppController.ClickSound ();

						spriteChange.sprite = changeSprite;
						musicOn = false;
						AppController.isMusic = false;
						}
					else
						{
						if(AppController.isMusic)
						AppController.ClickSound ();
						
						spriteChange.sprite = defaultSprite;
						musicOn = true;
						AppController.isMusic = true;
						}
				}
				else
				if(btnType == 3)
					{
					if(AppController.isMusic)
					AppController.ClickSound ();

					// The market scheme opens the Android store app at the given package page.
					string url = "market://details?id=" + "com.PrileTro.MilkShakeMaker";
    				Application.OpenURL(url);
    			}
    			else
    			if(btnType == 4)
					{
					if(AppController.isMusic)
					AppController.ClickSound ();
					
					string url = "market://details?id=" + "com.PrileTro";
    				Application.OpenURL(url);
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
