/*
 * Slides the object sideways in half-unit steps: arrow keys shift a target x, and each frame eases
 * the position toward it.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	private float TargetX;
	private Vector3 TargetPos;
	public float R = 0.5f;

	// Use this for initialization
	void Start () {
	
		TargetX = transform.position.x;

	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown(KeyCode.RightArrow)){
			TargetX += 0.5f;
		}
		if (Input.GetKeyDown(KeyCode.LeftArrow)){
			TargetX -= 0.5f;
		}

		TargetPos = new Vector3(TargetX,transform.position.y,transform.position.z);
		// Each frame covers the fraction R*deltaTime of the remaining gap, about 0.8% per frame at
		// 60 fps with R = 0.5.
		this.transform.position = Vector3.Lerp(transform.position,TargetPos,R*Time.deltaTime);
	}
}
