// A small working replacement for the two NGUI widgets the scripts use: a label's text, and an
// alpha tween that plays from its start to its end over its duration as frames pass.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class TweenAlpha : MonoBehaviour
{
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;
	public float value;
	float mFactor;

	public void ResetToBeginning()
	{
		mFactor = 0f;
		value = from;
	}

	/// <summary>
	/// The tween plays while it is enabled, and switches itself off at its end.
	/// </summary>
	public void PlayForward()
	{
		enabled = true;
	}

	void Update()
	{
		mFactor = System.Math.Min(1f, mFactor + Time.deltaTime / duration);
		value = from + (to - from) * mFactor;
		if (mFactor >= 1f) enabled = false;
	}
}
