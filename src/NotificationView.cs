/*
 * Shows a banner with a web-loaded icon and text: Open fills and activates it, slides it down to
 * endY, holds it, then slides it back to startY and deactivates it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class NotificationView : MonoBehaviour {
	public WebImage icon;
	public Text content;
	private float endY = -86.39499f;
	private float startY = 85f;

	public float aniSpeed = 0.5f;
	public float aniTime = 1.4f;
	Coroutine ani;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Open(string url, string content){
		icon.Load (url);
		this.content.text = content;
		this.gameObject.SetActive (true);
		if (ani != null) StopCoroutine (ani);
		ani = StartCoroutine (openAni ());
	}

	IEnumerator closeAni(){
		RectTransform trans = GetComponent<RectTransform> ();
		Vector3 pos = trans.anchoredPosition;
		float posY = pos.y;
		DOTween.To (() => posY, x => posY = x, startY, aniSpeed);
		while (posY < startY) {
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
		// aniSpeed is the slide duration and aniTime the hold, so the defaults give 0.5 s down,
		// 1.4 s shown and 0.5 s up.
		DOTween.To (() => posY, x => posY = x, endY, aniSpeed);
		while (posY > endY) {
			pos.y = posY;
			trans.anchoredPosition = pos;
			yield return 0;
		}

		float currentTime = Time.time;
		while (Time.time < currentTime + aniTime) {
			yield return 0;
		}

		// Stored in ani so that a new Open also stops this slide-out.
		ani = StartCoroutine (closeAni ());
	}
}
