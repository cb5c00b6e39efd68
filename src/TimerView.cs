/*
 * Drives a shrinking fill countdown on the attached Image. Start(secs) restarts a coroutine that
 * tweens a progress value from 1 to 0 and copies it into fillAmount each frame, turning the color
 * from green to yellow to red by thirds. Stop hides the image and clears isTween, which ends that
 * loop on its next frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class TimerView : MonoBehaviour
{
	bool isTween = false;
	Image countDownImage;
	Coroutine countDown;
	void Start()
	{
		countDownImage = GetComponent<Image> ();
	}
	
	public void Start(int secs)
	{
		// Restarting stops the running loop so that two loops never write fillAmount at once.
		if (countDown != null) StopCoroutine (countDown);
		countDown = StartCoroutine (CountDown (secs));
	}
	
	public void Stop()
	{
		countDownImage.gameObject.SetActive (false);
		isTween = false;
	}
	
	IEnumerator CountDown(int secs)
	{
		countDownImage.fillAmount = 1;
		countDownImage.color = Color.green;
		countDownImage.gameObject.SetActive (true);
		float progress = 1;
		isTween = true;
		// The tween eases progress from 1 to 0 over secs seconds; the loop copies it into
		// fillAmount each frame.
		DOTween.To (()=>progress,(x)=>progress=x,0,secs);
		while (countDownImage.fillAmount > 0 && isTween) {
			countDownImage.fillAmount = progress;
			// For example, 0.5 turns the image yellow; the values at exactly 1/3 and 2/3 leave the
			// color unchanged.
			if(countDownImage.fillAmount>1f/3f&&countDownImage.fillAmount<2f/3f)
			{
				countDownImage.color = Color.yellow;
			}
			if(countDownImage.fillAmount<1f/3f)
			{
				countDownImage.color = Color.red;
			}
			yield return 0;
		}
		countDownImage.gameObject.SetActive (false);
		isTween = false;
		progress = 0;
	}
}
