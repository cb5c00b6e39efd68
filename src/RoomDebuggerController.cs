using UnityEngine;

/// <summary>
/// Debugging aid on the room's own object; RoomView enables it only in offline mode.
/// </summary>
public class RoomDebuggerController : MonoBehaviour
{
}
