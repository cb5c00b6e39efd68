/*
 * Base for messages that write their own fields to a ByteArray.
 */
using System;

namespace NetProto.Proto
{
	public abstract class NetBase
	{
		public Int16 NetMsgId;

		public abstract void Pack(ByteArray w);
	}
}
