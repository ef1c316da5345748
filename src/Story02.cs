/*
 * Shows a sequence of captions and sprites, advancing one step per key press, then loads level 0.
 * Start makes every element transparent. Each state then shows or hides elements, and colors
 * persist until a later state changes them, so states 1 and 2 add lines beside those from state 0.
 */
using UnityEngine;

public class Story02 : MonoBehaviour {

	public TextMesh WhenIsNow;
	public TextMesh WhenItStarts;
	public TextMesh WhenIsEnds;
	public SpriteRenderer Now;
	public SpriteRenderer Now2;
	public TextMesh IsTheMomment;
	public TextMesh WasTheMomment;
	public TextMesh WhatDidYouDo;
	public TextMesh Ask;
	
	private int state;
	

	// Use this for initialization
	void Start () {

		WhenIsNow.color = new Color (0,0,0,0);
		WhenItStarts.color = new Color (0,0,0,0);
		WhenIsEnds.color = new Color (0,0,0,0);
		WasTheMomment.color = new Color (0,0,0,0);
		IsTheMomment.color = new Color (0,0,0,0);
		WhatDidYouDo.color = new Color (0,0,0,0);
		Ask.color = new Color (0,0,0,0);
		Now.color = new Color (0,0,0,0);
		Now2.color = new Color (0,0,0,0);

	}
	
	// Update is called once per frame
	void Update () {

		// Incremented before the switch, so the step for the new state is applied in the same
		// frame.
		if(Input.anyKeyDown){
			state++;
			audio.Play();
		}

		switch (state){
			case 0:
				WhenIsNow.color = Color.white;
				Now.color = Color.white;
				break;
			case 1:
				WhenItStarts.color = Color.white;
				break;
			case 2:
				WhenIsEnds.color = Color.white;
				break;
			case 3:
				WhenIsNow.color = new Color (0,0,0,0);
				WhenItStarts.color = new Color (0,0,0,0);
				WhenIsEnds.color = new Color (0,0,0,0);
				Now.color = new Color (0,0,0,0);
				IsTheMomment.color = Color.white;
				Now2.color = Color.white;
				break;
			case 4:
				IsTheMomment.color = new Color (0,0,0,0);
				WasTheMomment.color = Color.white;
				break;
			case 5:
				WasTheMomment.color = new Color (0,0,0,0);
				WhatDidYouDo.color = Color.white;
				Ask.color = Color.white;
				break;
			// Reached on the key press after the question appears.
			case 6:
				Application.LoadLevel(0);
				break;

		}
	
	}
}
