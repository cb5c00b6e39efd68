using UnityEngine;

/// <summary>
/// A betting dialog that the room keeps references to (RoomView.oldBetting, newBetting) but does
/// not open.
/// </summary>
public class BettingDialogView : MonoBehaviour
{
}
