/*
 * Groups a profile uid with a counted list of profile_facebook_comment_item entries. The count is
 * written as 16 bits, followed by each comment through its own Pack.
 */
using NetProto;
///profile_facebook_public_comments_info
namespace NetProto.Proto
{
	//uid 30-16
	public class profile_facebook_public_comments_info : NetBase
	{
		public uint uid;
		public profile_facebook_comment_item[] list;

		public profile_facebook_public_comments_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.uid);
			w.WriteUnsignedInt16((ushort)this.list.Length);
			for (int i = 0; i < this.list.Length; i++) {
				this.list[i].Pack(w);
			}
		}

		public new static profile_facebook_public_comments_info UnPack (ByteArray reader)
		{
			profile_facebook_public_comments_info result = new profile_facebook_public_comments_info();
			result.uid = reader.ReadUnsignedInt32();
			ushort list_size = reader.ReadUnsignedInt16();
			// UnPack takes the count from the stream; with a count of 3 it calls
			// profile_facebook_comment_item.UnPack three times, each call reading a uid and two
			// strings.
			result.list = new profile_facebook_comment_item[list_size];
			for (int i = 0; i < list_size; i++) {
				result.list[i] = profile_facebook_comment_item.UnPack(reader);
			}
			return result;
		}

	}
}
