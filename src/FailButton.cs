/*
 * Shows the current shuijingNumber on this screen and asks for a timed interstitial. BackButton
 * loads scene 0 half a second later.
 */
using UnityEngine;
using System.Collections;

public class FailButton : MonoBehaviour
{

    public UILabel ShuiJingLable;

    // Use this for initialization
    void Start()
    {
        ShuiJingLable.text = GameState.shuijingNumber.ToString();
		CmBillingManager.Instance.ShowInterstitialByTime();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void BackButton()
    {
        StartCoroutine(BackMain());
    }

    IEnumerator BackMain()
    {
        // The delay comes before the scene change.
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(0);
    }



}
