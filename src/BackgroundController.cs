using UnityEngine;

public class BackgroundController : MonoBehaviour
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
		mOffset = Time.deltaTime * Speed * Vector3.up;
		mTransform.Translate (mOffset);
		// Once world y passes 8.7, it jumps to local y -17.06, which also resets x and z to zero.
		if (mTransform.position.y > 8.7f) {
			mOffset = new Vector3 (0, -17.06f, 0);
			mTransform.localPosition = mOffset;
		}	
	}
}
