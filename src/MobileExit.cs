/*
 * Double-press exit: Escape, which Android's back button sends, pressed twice within one second
 * quits.
 */
using UnityEngine;

public class MobileExit : MonoBehaviour {

	public float ButtonCooler = 1;
	public int ButtonCount;
	
		void Start ()
		{
		DontDestroyOnLoad(gameObject);
		}
	
	void Update () {
	
	
	// The first press sets the count to 1 and the cooler to 1. The cooler drains by one per second
	// and, once it reaches 0, the count resets, so a later press starts over.
	if( Input.GetKeyDown(KeyCode.Escape) ) {
	
		if(ButtonCooler > 0 && ButtonCount == 1){
			Debug.Log( "Exit" );
			Application.Quit();
		}else{
			ButtonCooler = 1;
			ButtonCount += 1;
		}
	}
	
	if(ButtonCooler > 0){
		ButtonCooler -= 1 * Time.deltaTime;
	}else{
		ButtonCount = 0;
	}
	
	
	}
	
	void Main ()
	{
		}
}
