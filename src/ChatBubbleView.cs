using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a seat said, or the emoji it showed, for showTime seconds. Emoji ids start at 1 and index
/// the room's defaultEmojis; 0 means text only.
/// </summary>
public class ChatBubbleView : MonoBehaviour
{
    public float showTime = 3f;

    Text txtMessage;
    Image imgEmoji;
    IEnumerator closing;

    void Awake()
    {
        txtMessage = transform.Find("Message Text").GetComponent<Text>();
        imgEmoji = transform.Find("Emoji Image").GetComponent<Image>();
    }

    public void Show(string text, uint emojiId)
    {
        gameObject.SetActive(true);
        txtMessage.text = text;
        imgEmoji.gameObject.SetActive(emojiId > 0);
        if (emojiId > 0)
        {
            imgEmoji.sprite = RoomView.instance.defaultEmojis[emojiId - 1];
        }
        // A new message restarts the time, so an earlier one cannot close this one early.
        if (null != closing)
        {
            StopCoroutine(closing);
        }
        closing = closeLater();
        StartCoroutine(closing);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    IEnumerator closeLater()
    {
        yield return new WaitForSeconds(showTime);
        closing = null;
        Close();
    }
}
