/*
 * Forces the main camera to a 9:16 portrait aspect at start.
 */
using UnityEngine;

public class bgMultiRes : MonoBehaviour {

	
	void Awake () {
	 
	}
	
	void Start ()
	{ 
	Camera.main.aspect = 0.5625f;
    }
	
	void Update () {
	
	}
	
		void Main () {
		
		}
}
