/*
 * Runs a two-player timing duel. Both timers start together, and Q and P each stop their own
 * timer. Whoever stops closer to a random target number wins. A looping sound plays until the
 * first stop, R loads level 1 once both players have stopped, and Escape loads level 0 at any
 * time.
 */
using UnityEngine;

public class TwoPlayers : MonoBehaviour {

	public SpriteRenderer QWin;
	public SpriteRenderer PWin;
	public TextMesh ChalengeText;
	public TextMesh QPlayerScore;
	public TextMesh PPlayerScore;
	public TextMesh PressQ;
	public TextMesh PressP;
	public TextMesh PressR;
	public AudioClip finish;
	public AudioClip clicking;

	private float QPlayerScoreCount;
	private float PPlayerScoreCount;
	private int Chalenge;
	private float result;
	private bool PlayerQ;
	private bool PlayerP;
	private float Q;
	private float P;

	// Use this for initialization
	void Start () {
		audio.loop = true;
		audio.Play();
		PressR.color = Color.black;
		QWin.color = Color.black;
		PWin.color = Color.black;

		// The integer overload of Random.Range excludes its upper bound, so the target is 5 to 8
		// seconds.
		Chalenge = Random.Range(5,9);

	}
	
	// Update is called once per frame
	void Update () {
	
		ChalengeText.text = Chalenge.ToString();

		if(PlayerP == false){
			PPlayerScoreCount += Time.deltaTime;
			PPlayerScore.text = PPlayerScoreCount.ToString("0.000");

		}
		if(PlayerQ == false){
			QPlayerScoreCount += Time.deltaTime;
			QPlayerScore.text = QPlayerScoreCount.ToString("0.000");
		}
		if(Input.GetKeyDown(KeyCode.Q)){
			audio.loop = false;
			audio.clip = finish;
			audio.Play();
			PlayerQ = true;
			Q = Mathf.Abs(Chalenge - QPlayerScoreCount);
			PressQ.color = Color.black;
			Debug.Log(Q);

		}
		if(Input.GetKeyDown(KeyCode.P)){
			audio.loop = false;
			audio.clip = finish;
			audio.Play();
			PlayerP = true;
			P = Mathf.Abs(Chalenge - PPlayerScoreCount);
			PressP.color = Color.black;
			Debug.Log(P);
		}

		if(PlayerQ && PlayerP){
			PressR.color = Color.white;
		}

		// Example: with target 7, Q stops at 6.800 (0.200) and P at 7.400 (0.400), so Q wins; on
		// an exact tie neither win sprite lights.
		if(Q < P && PlayerQ && PlayerP){
			QWin.color = Color.white;
		}
		if(P < Q && PlayerQ && PlayerP){
			PWin.color = Color.white;
		}

		if(Input.GetKeyDown(KeyCode.R)&& PlayerQ && PlayerP){
			audio.loop = true;
			audio.clip = clicking;
			Application.LoadLevel(1);
		}
	
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel(0);
		}

	}
}
