/*
 * Represents one comment as the sender's uid followed by two strings, a date kept as text and then
 * the message, read back by UnPack in the same order. profile_facebook_public_comments_info packs
 * lists of these.
 */
using NetProto;
///profile_facebook_comment_item
namespace NetProto.Proto
{
	///from uid
	//create date
	///msg
	public class profile_facebook_comment_item : NetBase
	{
		public uint from_uid;
		public string create_date;
		public string msg;

		public profile_facebook_comment_item() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.from_uid);
			w.WriteUTF(this.create_date);
			w.WriteUTF(this.msg);
		}

		public new static profile_facebook_comment_item UnPack (ByteArray reader)
		{
			profile_facebook_comment_item result = new profile_facebook_comment_item();
			result.from_uid = reader.ReadUnsignedInt32();
			result.create_date = reader.ReadUTFBytes();
			result.msg = reader.ReadUTFBytes();
			return result;
		}

	}
}
