using System.Collections;
using UnityEngine;

/// <summary>
/// The win effect over a seat: Play(true) shows it for playTime seconds, Play(false) takes it away.
/// </summary>
public class animationController : MonoBehaviour
{
    public float playTime = 4f;

    IEnumerator playing;

    public void Play(bool play)
    {
        if (null != playing)
        {
            StopCoroutine(playing);
            playing = null;
        }
        gameObject.SetActive(play);
        if (play)
        {
            playing = hideLater();
            StartCoroutine(playing);
        }
    }

    IEnumerator hideLater()
    {
        yield return new WaitForSeconds(playTime);
        playing = null;
        gameObject.SetActive(false);
    }
}
