using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One playing card, face up. Card ids are Proto's codes 1..52 and faces[id - 1] is the card's art;
/// a hidden card has id 0.
/// </summary>
public class CardView : MonoBehaviour
{
    public Sprite[] faces;

    int mId = 0;

    /// <summary>
    /// The card is activated first, so a card that starts hidden has run its Awake before it is drawn.
    /// </summary>
    public void Show(int cardId)
    {
        gameObject.SetActive(true);
        mId = cardId;
        GetComponent<Image>().sprite = faces[cardId - 1];
    }

    public void Hide()
    {
        mId = 0;
        gameObject.SetActive(false);
    }

    public void BeHalfDark()
    {
        GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
    }

    public void BeNormal()
    {
        GetComponent<Image>().color = Color.white;
    }

    public int Id
    {
        get { return mId; }
    }
}
