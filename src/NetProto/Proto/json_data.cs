/*
 * Wraps a single string, data, written with WriteUTF and read back with ReadUTFBytes, and no JSON
 * parsing happens in this type.
 */
using System;

namespace NetProto.Proto
{
	public class json_data : NetBase
	{
		
		/// <summary>
		/// tip:string
		/// </summary>
		public string data;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUTF(data);
		}
	
		public static json_data UnPack(ByteArray reader)
		{
			json_data _tMsg = new json_data();
			
			_tMsg.data = reader.ReadUTFBytes();
				
			return _tMsg;
		}
	}
}
