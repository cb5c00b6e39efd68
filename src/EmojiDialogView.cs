using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One button per emoji of the room's defaultEmojis, "Emoji 1" and on; a click closes the dialog and
/// raises OnShowEmoji with that emoji's id.
/// </summary>
public class EmojiDialogView : MonoBehaviour
{
    public event Action<uint> OnShowEmoji;

    void Awake()
    {
        for (uint id = 1; id <= RoomView.instance.defaultEmojis.Length; id++)
        {
            uint emojiId = id;
            transform.Find("Grid/Emoji " + id).GetComponent<Button>().onClick.AddListener(() => show(emojiId));
        }
    }

    public void Close()
    {
        Visible = false;
    }

    public bool Visible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    void show(uint emojiId)
    {
        Close();
        if (null != OnShowEmoji) OnShowEmoji(emojiId);
    }
}
