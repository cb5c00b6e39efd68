using UnityEngine;
using UnityEngine.UI;
using static Solvirex.Dalrarix.Networking.Proto;

/// <summary>
/// Food, drinks and emojis to give. Opening asks onLoad for the three lists; clicking an item picks
/// it, and the two buy buttons send it to the seat the dialog was opened for or to the whole table.
/// Gift types are 0 food, 1 drink and 2 emoji.
/// </summary>
public class GiftStoreDialogView : MonoBehaviour
{
    public delegate void LoadHook();
    public delegate void BuyGiftHook(int seatid, int giftType, int giftId);

    public LoadHook onLoad;
    public BuyGiftHook onBuyGiftForSeat;
    public BuyGiftHook onBuyGiftForTable;

    public Sprite[] emojis;

    Transform foodList;
    Transform drinkList;
    Transform emojiList;

    int seatid = 0;
    int giftType = 0;
    int giftId = 0;

    void Awake()
    {
        foodList = transform.Find("Food List");
        drinkList = transform.Find("Drink List");
        emojiList = transform.Find("Emoji List");
        transform.Find("Close Button").GetComponent<Button>().onClick.AddListener(Close);
        transform.Find("BuyForSeat Button").GetComponent<Button>().onClick.AddListener(buyForSeat);
        transform.Find("BuyForTable Button").GetComponent<Button>().onClick.AddListener(buyForTable);
    }

    public void Open(int sid)
    {
        gameObject.SetActive(true);
        seatid = sid;
        giftId = 0;
        if (null != onLoad) onLoad();
    }

    public void Close()
    {
        seatid = 0;
        gameObject.SetActive(false);
    }

    public void LoadFoodList(GiftItem[] list)
    {
        load(foodList, 0, list);
    }

    public void LoadDrinkList(GiftItem[] list)
    {
        load(drinkList, 1, list);
    }

    public void LoadEmojiList(GiftItem[] list)
    {
        load(emojiList, 2, list);
    }

    /// <summary>
    /// Fills the list's rows in order and hides the rows left over from a longer list.
    /// </summary>
    void load(Transform items, int type, GiftItem[] list)
    {
        for (int i = 0; i < items.childCount; ++i)
        {
            items.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < list.Length; ++i)
        {
            Transform item = items.GetChild(i);
            item.gameObject.SetActive(true);
            item.Find("Price Text").GetComponent<Text>().text = Utils.GetFormattedNumber(list[i].price);
            if (type == 2)
            {
                item.Find("Image").GetComponent<Image>().sprite = emojis[list[i].id - 1];
            }
            Button btnItem = item.GetComponent<Button>();
            btnItem.onClick.RemoveAllListeners();
            int id = list[i].id;
            btnItem.onClick.AddListener(() => pick(type, id));
        }
    }

    void pick(int type, int id)
    {
        giftType = type;
        giftId = id;
    }

    void buyForSeat()
    {
        if (giftId == 0) return;
        if (null != onBuyGiftForSeat) onBuyGiftForSeat(seatid, giftType, giftId);
        Close();
    }

    void buyForTable()
    {
        if (giftId == 0) return;
        if (null != onBuyGiftForTable) onBuyGiftForTable(seatid, giftType, giftId);
        Close();
    }
}
