using UnityEngine;

/// <summary>
/// The five community cards, "Card 1" to "Card 5" in the order they are dealt: the flop fills 1 to
/// 3, the turn 4 and the river 5.
/// </summary>
public class DeckView : MonoBehaviour
{
    CardView[] cards;

    void Awake()
    {
        cards = new CardView[5];
        for (int i = 0; i < cards.Length; i++)
        {
            cards[i] = transform.Find("Card " + (i + 1)).GetComponent<CardView>();
        }
        Clear();
    }

    public void FlopWithCards(int id1, int id2, int id3)
    {
        ShowCardWithIdAndCardId(1, id1);
        ShowCardWithIdAndCardId(2, id2);
        ShowCardWithIdAndCardId(3, id3);
    }

    public void TurnWithCard(int id)
    {
        ShowCardWithIdAndCardId(4, id);
    }

    public void RiverWithCard(int id)
    {
        ShowCardWithIdAndCardId(5, id);
    }

    /// <summary>
    /// position is 1 to 5; cardId is the card's code.
    /// </summary>
    public void ShowCardWithIdAndCardId(int position, int cardId)
    {
        cards[position - 1].Show(cardId);
    }

    public void Clear()
    {
        foreach (var card in cards)
        {
            card.BeNormal();
            card.Hide();
        }
    }

    public void NormalAll()
    {
        foreach (var card in cards)
        {
            card.BeNormal();
        }
    }

    public void HarfDarkAll()
    {
        foreach (var card in cards)
        {
            card.BeHalfDark();
        }
    }

    public void NormalById(int cardId)
    {
        foreach (var card in cards)
        {
            if (card.Id == cardId)
            {
                card.BeNormal();
            }
        }
    }
}
