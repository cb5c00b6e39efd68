/*
 * Plays poker table sounds through two AudioSource components on this object: the first takes
 * every one-shot effect and the second loops the background music. Most actions hold several clip
 * variants and pick one at random per call.
 */
using UnityEngine;

public class RoomSoundController : MonoBehaviour {
	public AudioClip[] sndCheck;
	public AudioClip[] sndCall;
	public AudioClip[] sndBet;
	public AudioClip[] sndRaise;
	public AudioClip[] sndSmallBlind;
	public AudioClip[] sndBigBlind;
	public AudioClip[] sndFold;
	public AudioClip[] sndAllIn;
	public AudioClip sndWinner;
	public AudioClip sndBing;

	public AudioClip bgm;

	public AudioClip[] sndDealCard;

	private AudioSource effect;
	private AudioSource music;

	void Awake(){
		// Index 1 throws if the object has fewer than two AudioSource components.
		effect = GetComponents<AudioSource> () [0];
		music = GetComponents<AudioSource> () [1];
	}
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void play(AudioClip clip){
		// Reusing the single effect source means a new sound cuts off the one still playing.
		effect.clip = clip;
		effect.Play ();
	}

	public void PlayCardDeal(){
		// The int overload of Random.Range excludes the maximum, so a length of 3 yields index 0,
		// 1 or 2, and an empty array throws.
		play (sndDealCard [Random.Range (0, sndDealCard.Length)]);
	}

	public void PlayCheck(){
		play (sndCheck [Random.Range (0, sndCheck.Length)]);
	}

	public void PlayCall(){
		play (sndCall [Random.Range (0, sndCall.Length)]);
	}

	public void PlayBet(){
		play (sndBet [Random.Range (0, sndBet.Length)]);
	}

	public void PlayRaise(){
		play (sndRaise [Random.Range (0, sndRaise.Length)]);
	}

	public void PlayFold(){
		play (sndFold [Random.Range (0, sndFold.Length)]);
	}

	public void PlaySmallBlind(){
		play (sndSmallBlind [Random.Range (0, sndSmallBlind.Length)]);
	}

	public void PlayBigBlind()
	{
		play (sndBigBlind [Random.Range (0, sndBigBlind.Length)]);
	}

	public void PlayWin()
	{
		play (sndWinner);
	}

	public void PlayBing()
	{
		play (sndBing);
	}

	public void PlayBGM()
	{
		music.clip = bgm;
		music.loop = true;
		music.Play ();
	}

	public void PlayAllIn()
	{
		play (sndAllIn [Random.Range (0, sndAllIn.Length)]);
	}
}
