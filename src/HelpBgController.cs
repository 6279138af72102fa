using UnityEngine;

public class HelpBgController : MonoBehaviour
{
	//private instance variables 
	private Transform mTransform;
	private Vector3 mOffset;
	//public variable	
	public float Speed;

	void Start ()
	{
		mTransform = transform; 
	}

	void Update ()
	{
		//math to move the background mesh 
		mOffset = Time.deltaTime * Speed * Vector3.left;
		mTransform.Translate (mOffset); 
		// Once world x passes -5.6, it jumps to local x 5.2, which also resets y and z to zero.
		if (mTransform.position.x < -5.6f) {
			mOffset = new Vector3 (5.2f, 0, 0);
			mTransform.localPosition = mOffset; 
		}
	
	}
}
