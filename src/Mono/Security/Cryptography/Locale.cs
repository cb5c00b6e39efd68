/*
 * Returns message text unchanged, or formats it with string.Format when arguments follow; for
 * example ("{0} chips", 5) gives "5 chips".
 */
using System.Security.Cryptography;
namespace Mono.Security.Cryptography
{
	internal sealed class Locale
	{
		public Locale ()
		{
		}

		public static string GetText (string msg)
		{
			return msg;
		}

		public static string GetText (string msg, params object[] args)
		{
			return string.Format (Locale.GetText (msg), args);
		}
	}
}
