using UnityEngine;

namespace NetProto
{
	/// <summary>
	/// Runs what the network thread received on the engine's main thread, once a frame.
	/// </summary>
	public class Dispatcher : MonoBehaviour
	{
		/// <summary>
		/// Unpacks a received body, acts on it, and returns the message for the id's action.
		/// </summary>
		public delegate object MsgHandler(byte[] data);

		void Update()
		{
			NetCore.Instance.Dispatch();
		}
	}
}
