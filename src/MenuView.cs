/*
 * Drives a slide-in game menu whose buttons, found by child name in Awake, close the menu and then
 * raise their event, while Resume only closes. Open and Close tween a float with DOTween and a
 * coroutine copies it onto the anchored Y each frame. The panel rests at Y 0 when open and is
 * deactivated once it reaches 760.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class MenuView : MonoBehaviour {
	public event Action OnStandUp;
	public event Action OnSettings;
	public event Action OnHandHistory;
	public event Action OnLeave;

	private Button btnResume;
	private Button btnLeaveGame;
	private Button btnStandUp;
	private Button btnSitOut;
	private Button btnHandHistory;
	private Button btnSettings;
	public float aniTime = 0.5f;
	Coroutine ani;

	void Awake(){
		btnResume = transform.FindChild ("Resume Button").GetComponent<Button> ();
		btnResume.onClick.AddListener (Resume);

		btnLeaveGame = transform.FindChild ("Leave Game Button").GetComponent<Button> ();
		btnLeaveGame.onClick.AddListener (Leave);

		btnStandUp = transform.FindChild ("Stand Up Button").GetComponent<Button> ();
		btnStandUp.onClick.AddListener (standUp);

		btnSettings = transform.FindChild ("Settings Button").GetComponent<Button> ();
		btnSettings.onClick.AddListener (settings);
		// The settings button is hidden on the Tizen player, so OnSettings cannot be raised there.
		if (Application.platform == RuntimePlatform.TizenPlayer) {
			btnSettings.gameObject.SetActive (false);
		}

		btnHandHistory = transform.FindChild ("Hand History Button").GetComponent<Button> ();
		btnHandHistory.onClick.AddListener (hand_history);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// In every handler the slide-out starts before any listener runs.
	/// </summary>
	void standUp(){
		Close ();
		if (OnStandUp != null) {
			OnStandUp ();
		}
	}

	void Leave(){
		Close ();
		if (OnLeave != null) {
			OnLeave ();
		}
	}

	void Resume(){
		Close ();
	}

	void settings(){
		Close ();
		if (OnSettings != null) {
			OnSettings ();
		}
	}

	void hand_history(){
		Close ();
		if (OnHandHistory != null) {
			OnHandHistory ();
		}
	}

	/// <summary>
	/// Close and Open each stop the slide still running before they start their own.
	/// </summary>
	public void Close(){
		if (ani != null) StopCoroutine (ani);
		ani = StartCoroutine (closeAni ());
	}

	public void Open(){
		if (ani != null) StopCoroutine (ani);
		ani = StartCoroutine (openAni ());
	}

	IEnumerator closeAni(){
		RectTransform trans = GetComponent<RectTransform> ();
		Vector3 pos = trans.anchoredPosition;
		float posY = pos.y;
		// The tween only changes the local posY, and the loop below is what moves the panel,
		// ending the frame posY reaches 760; from 0 with aniTime 0.5 that takes about half a
		// second.
		DOTween.To (() => posY, x => posY = x, 760, aniTime);
		while (posY < 760) {
			pos.y = posY;
			trans.anchoredPosition = pos;
			yield return 0;
		}
		this.gameObject.SetActive (false);
	}

	IEnumerator openAni(){
		RectTransform trans = this.gameObject.GetComponent<RectTransform> ();
		Vector3 pos = trans.anchoredPosition;
		float posY = pos.y;
		DOTween.To (() => posY, x => posY = x, 0, aniTime);
		while (posY > 0) {
			pos.y = posY;
			trans.anchoredPosition = pos;
			yield return 0;
		}
		// The loop exits before writing its last value, so it is applied here to land exactly at
		// 0.
		pos.y = posY;
		trans.anchoredPosition = pos;
	}

}
