/*
 * Loads scene index 0 half a second after backMainMenu is called, using a coroutine for the delay.
 */
using UnityEngine;
using System.Collections;

public class BackMainMenu : MonoBehaviour
{

	void Start ()
	{
	
	}

	void Update ()
	{
	}

	private void backMainMenu ()
	{
		StartCoroutine (backLevel ()); 
	}

	private IEnumerator backLevel ()
	{
		yield return new WaitForSeconds (0.5f); 
		// Index 0 is the first scene listed in the build settings.
		Application.LoadLevel (0); 	
	}
}
