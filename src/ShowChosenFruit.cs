/*
 * Shows only the flavor object picked by AppController.flavorNumber; flavors needs at least four
 * entries and the number must be 0 to 3.
 */
using UnityEngine;

public class ShowChosenFruit : MonoBehaviour {
	
public GameObject[] flavors;
	void Start ()
	{
	
	for(int i = 0; i < 4; i++)
	{
		flavors[i].SetActive(false);
    	}
    	flavors[AppController.flavorNumber].SetActive(true);
	}
	
	void Update ()
	{
	
	}
	void Main ()
	{
	}
}
