/*
 * Shows a message panel that can hide itself. Show closes any current message, sets the text and,
 * when secs is positive, starts a coroutine that waits secs and then calls Close.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TipPanelView : MonoBehaviour
{
	Text txtMessage;

	IEnumerator show_coroutine;

	void Awake()
	{
		// Requires a child object named "Message Text".
		txtMessage = transform.Find("Message Text").GetComponent<Text>();
	}

	void Start()
	{

	}

	void Update()
	{

	}

	public void Show(string s, int secs)
	{

		// Stops any pending timed hide, so an earlier timer cannot close this new message early.
		Close();

		gameObject.SetActive(true);
		txtMessage.text = s;
		

		if (secs > 0)
		{
			show_coroutine = _show(s, secs);
			StartCoroutine(show_coroutine);
		}
	}

	public void Close()
	{
		// Does nothing while the panel is already hidden.
		if (gameObject.activeSelf)
		{
			txtMessage.text = string.Empty;

			if (null != show_coroutine)
			{
				StopCoroutine(show_coroutine);
			}
			gameObject.SetActive(false);
		}
	}

	IEnumerator _show(string s, int secs)
	{
		if (secs > 0)
		{
			yield return new WaitForSeconds(secs);
			Close();
		}
	}
}
