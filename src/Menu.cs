/*
 * Drives a four-entry keyboard menu. Arrow keys move a selection index, each move or Return plays
 * a click, and the selected sprite is drawn white while the rest are black. Return then either
 * loads a level or shows a text.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public AudioClip click1;
	public AudioClip click2;

	public SpriteRenderer NOW;
	public SpriteRenderer StoryNOW;
	public SpriteRenderer TwoPlayersNOW;
	public SpriteRenderer PracticeNOW;
	public TextMesh IsGone;
	/// <summary>
	/// Selected entry, kept in 1 to 4; it starts on the first entry.
	/// </summary>
	private int button = 1;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
		// Reset every frame, so the text stays white only during the frame in which Return is
		// pressed on entry 1.
		IsGone.color = Color.black;
		if(Input.GetKeyDown(KeyCode.DownArrow)||Input.GetKeyDown(KeyCode.UpArrow)){
			audio.clip = click1;
			audio.Play();
		}
		if(Input.GetKeyDown(KeyCode.Return)){
			audio.clip = click2;
			audio.Play();
		}
			
		if (Input.GetKeyDown(KeyCode.DownArrow) && button <= 4){
			button += 1;
		}
		// Runs after the increment in the same frame, so Down on entry 4 goes to 5 and then wraps
		// to 1.
		if (Input.GetKeyDown(KeyCode.DownArrow) && button > 4){
			button = 1;
		}
		if (Input.GetKeyDown(KeyCode.UpArrow) && button >= 1){
			button -= 1;
		}
		// Likewise, Up on entry 1 goes to 0 and then wraps to 4.
		if (Input.GetKeyDown(KeyCode.UpArrow) && button <1){
			button = 4;
		}

		switch (button){
			case 1:
				NOW.color = Color.white;
				StoryNOW.color = Color.black;
				TwoPlayersNOW.color = Color.black;
				PracticeNOW.color = Color.black;
				break;
			case 2:
				NOW.color = Color.black;
				StoryNOW.color = Color.white;
				TwoPlayersNOW.color = Color.black;
				PracticeNOW.color = Color.black;
				break;
			case 3:
				NOW.color = Color.black;
				StoryNOW.color = Color.black;
				TwoPlayersNOW.color = Color.white;
				PracticeNOW.color = Color.black;
				break;
			case 4:
				NOW.color = Color.black;
				StoryNOW.color = Color.black;
				TwoPlayersNOW.color = Color.black;
				PracticeNOW.color = Color.white;
				break;
		}

		if (Input.GetKeyDown(KeyCode.Return) && button == 3){
			Application.LoadLevel(1);
		}
		if (Input.GetKeyDown(KeyCode.Return) && button == 2){
			Application.LoadLevel(2);
		}
		if (Input.GetKeyDown(KeyCode.Return) && button == 1){
			IsGone.color = Color.white;
		}
	
	}
}
