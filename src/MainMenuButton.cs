/*
 * Button handlers for the menu. Start loads saved state into GameState. Each handler loads a
 * scene, mostly after a 0.5 s coroutine delay, or calls MoreGame; Exit saves state before
 * quitting.
 */
using UnityEngine;
using System.Collections;

public class MainMenuButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameState.Load();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void jumpStartSelect(){
		StartCoroutine(startLevel ());
	}
	
	IEnumerator startLevel (){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(1);
	}
	
	void jumpGameHelp(){
		StartCoroutine(helpLevel ());
	}
	
	IEnumerator helpLevel (){
		yield return new WaitForSeconds(0.5f);

		CmBillingManager.Instance.MoreGame();
	}
	

	void jumpBossSelect(){
		// Unlike the other handlers, this loads scene 2 at once, without a delay.
		Application.LoadLevel(2);
	}

	IEnumerator bossLevel (){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(2);
	}
	
	void achievement(){
		StartCoroutine(achieveLevel ());
	}
	
	IEnumerator achieveLevel (){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(4);
	}
	
	void Exit(){
		StartCoroutine(exitGame ());
	}
	
	IEnumerator exitGame (){
		yield return new WaitForSeconds(0.6f);
		GameState.Save();
		Application.Quit();
	}
}
