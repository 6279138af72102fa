/*
 * Runs the mission select screen. Each MissionButtonN handler checks its mission's lock: a locked
 * mission replays the fade on the tips object, and an open one stores its number in
 * GameState.MissionId and loads scene 5 at once. A mission's lock depends on the score stored in
 * the slot before it. backMainMenu returns to scene 0 after half a second.
 */
using UnityEngine;
using System.Collections;

public class MissionButton : MonoBehaviour {
    public GameObject[] btnLock;
    public GameObject tips;

    void Start()
    {
        // Mission 1 has no lock, so this sets only btnLock[1] through btnLock[11] and leaves
        // btnLock[0] as placed.
        for (int i = 2; i <= 12; i++)
        {
            btnLock[i - 1].SetActive(isLock(i));
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// Mission 1 skips the lock check because isLock has no score slot for it.
    /// </summary>
    void MissionButton1()
    {
        GameState.MissionId = 1;
        readyLevelNow();
    }

    void MissionButton2()
    {
        if (isLock(2)){
            showTips();
            return;
        }
		
        GameState.MissionId = 2;
        readyLevelNow();
    }

    void MissionButton3()
    {
        if (isLock(3)){
            showTips();
            return;
        }

        GameState.MissionId = 3;
		readyLevelNow();
	}
	
	void MissionButton4()
    {
	    if (isLock(4)){
            showTips();
            return;
        }
        GameState.MissionId = 4;
		readyLevelNow();
	}
	
	void MissionButton5()
    {
        if (isLock(5)){
            showTips();
            return;
        }

        GameState.MissionId = 5;
		readyLevelNow();
	}
	
	void MissionButton6()
    {
	    if (isLock(6)){
            showTips();
            return;
        }
        GameState.MissionId = 6;
		readyLevelNow();
	}
	
	void MissionButton7()
    {
	    if (isLock(7)){
            showTips();
            return;
        }
        GameState.MissionId = 7;
		readyLevelNow();
	}
	
	void MissionButton8()
    {
		if (isLock(8)){
            showTips();
            return;
        }
        GameState.MissionId = 8;
		readyLevelNow();
	}
	
	void MissionButton9()
    {
		if (isLock(9)){
            showTips();
            return;
        }
        GameState.MissionId = 9;
		readyLevelNow();
	}
	
	void MissionButton10()
    {
		if (isLock(10)){
            showTips();
            return;
        }

        GameState.MissionId = 10;
		readyLevelNow();
	}

	void MissionButton11()
    {
		if (isLock(11)){
            showTips();
            return;
        }

        GameState.MissionId = 11;
		readyLevelNow();
	}

	void MissionButton12()
    {
		if (isLock(12)){
            showTips();
            return;
        }

        GameState.MissionId = 12;
		readyLevelNow();
	}

	IEnumerator readyLevel()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(5);
        GameState.ReadyBackScene = true;
    }

    /// <summary>
    /// Setting ReadyBackScene makes ReadyButton's back path return to scene 1 instead of scene 2.
    /// </summary>
    void readyLevelNow(){
        Application.LoadLevel(5);
        GameState.ReadyBackScene = true;
    }

	void backMainMenu(){
		StartCoroutine(backLevel());
	}
	
	IEnumerator backLevel()
    {
        yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(0);
	}

    /// <summary>
    /// Mission id stays locked until the score at index id - 2 is above 10000. For example, mission
    /// 3 reads MissionScore[1], and a score of exactly 10000 still locks it.
    /// </summary>
    bool isLock(int id){
        return GameState.MissionScore[id - 2] <= 10000;
    }

    void showTips(){
        // Rewinding before PlayForward makes the fade replay on every locked tap.
        TweenAlpha tween = tips.GetComponent<TweenAlpha>();
        tween.ResetToBeginning();
        tween.PlayForward();
    }
}
