/*
 * Splash scene: waits seven seconds, then loads scene 1.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	
	
	
	void Start () {
	
	

	// Started by name, so this string must match the coroutine method name wait.
	StartCoroutine("wait");
	
	}
	
	void Update () {
	
	}
	
	IEnumerator wait ()
	{
	
	yield return new WaitForSeconds (7);
		
	Application.LoadLevel(1);

	}
	
			
	void Main () {
	}
}
