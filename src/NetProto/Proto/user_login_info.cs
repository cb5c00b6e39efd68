/*
 * The login request message. Pack writes the fields in a fixed order: strings as length-prefixed
 * UTF-8, and both ints as 4-byte big-endian. UnPack reads them back in the same order, so the two
 * methods must keep the same order as each other and as the server.
 */
using System;

namespace NetProto.Proto
{
	public class user_login_info : NetBase
	{
		public string username;
		public string password;
		public int login_method;
		public string user_lang;
		public string app_package_name;
		public string app_version;
		public string os_version;
		public string device_name;
		public string device_id;
		public int device_id_type;
		public string local_ip;

		/// <summary>
		/// A null field goes out as an empty string, so UnPack returns "" for it, not null.
		/// </summary>
		public override void Pack(ByteArray w)
		{
			w.WriteUTF(username);
			w.WriteUTF(password);
			w.WriteInt32(login_method);
			w.WriteUTF(user_lang);
			w.WriteUTF(app_package_name);
			w.WriteUTF(app_version);
			w.WriteUTF(os_version);
			w.WriteUTF(device_name);
			w.WriteUTF(device_id);
			w.WriteInt32(device_id_type);
			w.WriteUTF(local_ip);
		}

		public static user_login_info UnPack(ByteArray reader)
		{
			// A body that ends before local_ip throws EndOfStreamException from the reader.
			user_login_info _tMsg = new user_login_info();
			_tMsg.username = reader.ReadUTFBytes();
			_tMsg.password = reader.ReadUTFBytes();
			_tMsg.login_method = reader.ReadInt32();
			_tMsg.user_lang = reader.ReadUTFBytes();
			_tMsg.app_package_name = reader.ReadUTFBytes();
			_tMsg.app_version = reader.ReadUTFBytes();
			_tMsg.os_version = reader.ReadUTFBytes();
			_tMsg.device_name = reader.ReadUTFBytes();
			_tMsg.device_id = reader.ReadUTFBytes();
			_tMsg.device_id_type = reader.ReadInt32();
			_tMsg.local_ip = reader.ReadUTFBytes();
			return _tMsg;
		}
	}
}
