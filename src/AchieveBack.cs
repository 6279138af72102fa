/*
 * Shows the saved per-mission scores on screen. Start recomputes the total from
 * GameState.MissionScore, then writes the total and each of the twelve entries into the matching
 * labels. backMainMenu starts a coroutine that loads scene 0 after half a second.
 */
using UnityEngine;
using System.Collections;

public class AchieveBack : MonoBehaviour {
	public UILabel totalScore;
	public UILabel Level1Score;
	public UILabel Level2Score;
	public UILabel Level3Score;
	public UILabel Level4Score;
	public UILabel Level5Score;
	public UILabel Level6Score;
	public UILabel Level7Score;
	public UILabel Level8Score;
	public UILabel Level9Score;
	public UILabel Level10Score;
	public UILabel Level11Score;
	public UILabel Level12Score;
	// Use this for initialization
	void Start () {
		// The total is reset before summing so that revisiting this screen does not add on top of
		// an earlier total; for example, scores 100 and 250 with the rest 0 give 350.
		GameState.TotalScore=0;
		for(int i=0;i<12;i++)
		{
			GameState.TotalScore+=GameState.MissionScore[i];
		}
		totalScore.text=GameState.TotalScore.ToString();
		Level1Score.text=GameState.MissionScore[0].ToString();
		Level2Score.text=GameState.MissionScore[1].ToString();
		Level3Score.text=GameState.MissionScore[2].ToString();
		Level4Score.text=GameState.MissionScore[3].ToString();
		Level5Score.text=GameState.MissionScore[4].ToString();
		Level6Score.text=GameState.MissionScore[5].ToString();
		Level7Score.text=GameState.MissionScore[6].ToString();
		Level8Score.text=GameState.MissionScore[7].ToString();
		Level9Score.text=GameState.MissionScore[8].ToString();
		Level10Score.text=GameState.MissionScore[9].ToString();
		Level11Score.text=GameState.MissionScore[10].ToString();
		Level12Score.text=GameState.MissionScore[11].ToString();
	}

	// Update is called once per frame
	void Update () {
	
	}
	void backMainMenu()
	{
		StartCoroutine(backLevel ());
	}

	IEnumerator backLevel ()
	{
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel(0);
	}
}
