/*
 * Runs the character screen. Start shows character 1, and LeftButton and RightButton step
 * GameState.PlayerId between 1 and 3, swapping the displayed instance each time. qianghuaButton
 * buys an upgrade for the current character, and Update refreshes the balance and next-cost labels
 * every frame. Both exits wait half a second and call GameState.Save, then load either scene 6 or
 * scene 1 or 2.
 */
using UnityEngine;
using System.Collections;


public class ReadyButton : MonoBehaviour {
	public UILabel shujiNumber;
	public UILabel NeedshuijingNumber;
	public GameObject[] PlayerPrefab;

	/// <summary>
	/// One of these holds the single displayed instance, and LeftButton and RightButton destroy the
	/// one that matches the current PlayerId.
	/// </summary>
	GameObject FirstPlayer;
	GameObject SecondPlayer;
	GameObject ThirdPlayer;
	Vector3 PlayerPosition = new Vector3(0,-0.7f,0);

	// Use this for initialization
	void Start () {
        // PlayerId is reset to 1 on every visit so that it matches the instance created on the
        // next line.
        GameState.PlayerId = 1;
		FirstPlayer = (GameObject)Instantiate(PlayerPrefab[GameState.PlayerId - 1],PlayerPosition,Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {

        shujiNumber.text = GameState.shuijingNumber.ToString();

        // The flag indexes NeedshujiNumber. The label updates only while the flag is 10 or less,
        // so at 11, where qianghuaButton stops, it keeps showing its last cost.
        if (GameState.PlayerId == 1 && GameState.FirstPlayerFlag <= 10)
        {
            NeedshuijingNumber.text = GameState.NeedshujiNumber[GameState.FirstPlayerFlag].ToString();
        }
        else if (GameState.PlayerId == 2 && GameState.SecondPlayerFlag <= 10)
        {
            NeedshuijingNumber.text = GameState.NeedshujiNumber[GameState.SecondPlayerFlag].ToString();
        }
        else if (GameState.PlayerId == 3 && GameState.ThirdPlayerFlag <= 10)
        {
            NeedshuijingNumber.text = GameState.NeedshujiNumber[GameState.ThirdPlayerFlag].ToString();
        }
	}

	void LeftButton()
	{
        // At PlayerId 1 this does nothing, so the selection does not wrap around.
        if (GameState.PlayerId == 3)
        {
            Destroy(ThirdPlayer);
            GameState.PlayerId = 2;
            SecondPlayer = (GameObject)Instantiate(PlayerPrefab[GameState.PlayerId - 1], PlayerPosition, Quaternion.identity);
        }
        else if (GameState.PlayerId == 2)
        {
            Destroy(SecondPlayer);
            GameState.PlayerId = 1;
            FirstPlayer = (GameObject)Instantiate(PlayerPrefab[GameState.PlayerId - 1], PlayerPosition, Quaternion.identity);
        }
        else return;
	}
	
	void RightButton()
	{
        if (GameState.PlayerId == 1)
        {
            Destroy(FirstPlayer);
            GameState.PlayerId = 2;
            SecondPlayer = (GameObject)Instantiate(PlayerPrefab[GameState.PlayerId - 1], PlayerPosition, Quaternion.identity);
        }
        else if (GameState.PlayerId == 2)
        {
            Destroy(SecondPlayer);
            GameState.PlayerId = 3;
            ThirdPlayer = (GameObject)Instantiate(PlayerPrefab[GameState.PlayerId - 1], PlayerPosition, Quaternion.identity);
        }
        else return;
	}

	void backButton(){
		StartCoroutine(backLevel());
	}
	
	IEnumerator backLevel()
	{
		yield return new WaitForSeconds(0.5f);

		GameState.Save();
		// This is true after MissionButton's readyLevelNow opened this scene, which gives scene 1;
		// otherwise scene 2 loads.
		if (GameState.ReadyBackScene){
            Application.LoadLevel(1);
        } else {
            Application.LoadLevel(2);
        }
	}
	
	void qianghuaButton()
	{
        if (GameState.PlayerId == 1)
        {
            // A flag of 11 is the upgrade cap for each character.
            if (GameState.FirstPlayerFlag == 11) return;
            // The cost is subtracted first and added back if the balance goes negative. A cost
            // equal to the balance is allowed: 50 minus 50 leaves 0 and the upgrade goes ahead.
            GameState.shuijingNumber -= GameState.NeedshujiNumber[GameState.FirstPlayerFlag];
            if (GameState.shuijingNumber < 0)
            {
                GameState.shuijingNumber += GameState.NeedshujiNumber[GameState.FirstPlayerFlag];
                return;
            }
            // Each upgrade adds 10 to this character's PlayerHealth slot and advances its flag, so
            // the next press charges the next cost in the table.
            GameState.PlayerHealth[0] += 10;
            GameState.FirstPlayerFlag++;

        }
        else if (GameState.PlayerId==2)
        {
            if (GameState.SecondPlayerFlag == 11) return;
            GameState.shuijingNumber -= GameState.NeedshujiNumber[GameState.SecondPlayerFlag];
            if (GameState.shuijingNumber < 0)
            {
                GameState.shuijingNumber += GameState.NeedshujiNumber[GameState.SecondPlayerFlag];
                return;
            }
            GameState.PlayerHealth[1] += 10;
            GameState.SecondPlayerFlag++;
        }else{
            if (GameState.ThirdPlayerFlag == 11) return;
            GameState.shuijingNumber -= GameState.NeedshujiNumber[GameState.ThirdPlayerFlag];
            if (GameState.shuijingNumber < 0)
            {
                GameState.shuijingNumber += GameState.NeedshujiNumber[GameState.ThirdPlayerFlag];
                return;
            }
            GameState.PlayerHealth[2] += 10;
            GameState.ThirdPlayerFlag++;
        }

	}
	
	void RealStartButton()
	{
		StartCoroutine(RealStartLevel());
	}

	IEnumerator RealStartLevel()
	{
		yield return new WaitForSeconds(0.5f);
        GameState.Save();
		Application.LoadLevel(6);		
    }

}
