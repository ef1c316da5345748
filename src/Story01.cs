/*
 * Runs a timing game as a key-driven state machine. A timer runs until a key stops it, and that
 * time is shown. The player must then stop a second timer within 0.25 s of the first, retrying
 * until close enough, after which the next level loads.
 */
using UnityEngine;

public class Story01 : MonoBehaviour {

	public TextMesh Score;
	public TextMesh WhatIs;
	public TextMesh Was;
	public TextMesh CanYouRepaet;
	public TextMesh FirstNowStr;
	public TextMesh CloseEnough;
	public TextMesh TryCloser;
	
	private float ScoreCount;
	private float firstNow;
	private float secondNow;
	private int state;

	// Use this for initialization
	void Start () {

		Was.color = new Color (0,0,0,0);
		CanYouRepaet.color = new Color (0,0,0,0);
		FirstNowStr.color = new Color (0,0,0,0);
		CloseEnough.color = new Color (0,0,0,0);
		TryCloser.color = new Color (0,0,0,0);
	
	}
	
	// Update is called once per frame
	void Update () {

		// The key is counted before the checks below, so the new state's branch runs in the same
		// frame.
		if(Input.anyKeyDown){
			state++;
			audio.Play();
		}

		if (state == 0){
			ScoreCount += Time.deltaTime;
			Score.text = ScoreCount.ToString("0.000");
			firstNow = ScoreCount;
		}
		if (state == 1){
			WhatIs.color = Color.black;
			Was.color = Color.white;
		}
		if (state == 2){
			CanYouRepaet.color = Color.white;
			Was.color = new Color (0,0,0,0);
			FirstNowStr.text = firstNow.ToString("0.000");
			FirstNowStr.color = Color.red;
			Score.text = "0.000";
			ScoreCount = 0;
		}
		if (state == 3){
			ScoreCount += Time.deltaTime;
			Score.text = ScoreCount.ToString("0.000");
			secondNow = ScoreCount;
		}
		if (state == 4){
			// Example: first 3.100 and second 3.300 differ by 0.200, so the player passes and
			// state jumps to 7; the next key makes it 8.
			if(Mathf.Abs(firstNow - secondNow) > 0.25f){
				TryCloser.color = Color.white;
				secondNow = 0;
			}

			if(Mathf.Abs(firstNow - secondNow) <= 0.25f){
				CloseEnough.color = Color.white;
				state = 7;
			}
		}
		if (state == 5){
			Score.text = "0.000";
			ScoreCount = 0 ;
			TryCloser.color = new Color (0,0,0,0);
		}
		// State 6 only falls back to 3, so the key after the reset in state 5 starts a new
		// attempt.
		if (state == 6){
			state = 3;
		}
		if (state == 8){
			Application.LoadLevel(3);
		}


	}
}
