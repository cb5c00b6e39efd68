/*
 * Message with no fields: Pack writes nothing and UnPack just returns a new instance.
 */
namespace NetProto.Proto
{
	public class empty_data : NetBase
	{
	
		public override void Pack(ByteArray w)
		{
		}
	
		public static empty_data UnPack(ByteArray reader)
		{
			empty_data _tMsg = new empty_data();
				
			return _tMsg;
		}
	}
}
