/*
 * Each property reads PlayerPrefs on every get and writes through SetInt or SetString, which save
 * at once. The two values that are not int, the uid and the country, are stored as int and cast
 * back.
 */
using UnityEngine;

namespace Solvirex.Dalrarix.Networking
{
    /// <summary>
    /// Who the player is, as the last login, sign-up or profile edit left it. Each value is kept in
    /// the engine's saved preferences, so it is there again at the next start.
    /// </summary>
    public static class Settings
    {
        public static uint Uid
        {
            // Both casts keep the bits, so a uid above int.MaxValue is saved as a negative int and
            // reads back unchanged; a key never set reads 0.
            get { return (uint)PlayerPrefs.GetInt("Uid"); }
            set { SetInt("Uid", (int)value); }
        }
        public static string Uuid
        {
            get { return PlayerPrefs.GetString("Uuid"); }
            set { SetString("Uuid", value); }
        }
        public static string Email
        {
            get { return PlayerPrefs.GetString("Email"); }
            set { SetString("Email", value); }
        }
        public static string Password
        {
            get { return PlayerPrefs.GetString("Password"); }
            set { SetString("Password", value); }
        }
        public static string NickName
        {
            get { return PlayerPrefs.GetString("NickName"); }
            set { SetString("NickName", value); }
        }
        public static string Status
        {
            get { return PlayerPrefs.GetString("Status"); }
            set { SetString("Status", value); }
        }
        public static int LoginMethod
        {
            get { return PlayerPrefs.GetInt("LoginMethod"); }
            set { SetInt("LoginMethod", value); }
        }
        public static CountryCodeAlpha3 Country
        {
            // Any stored int casts to the enum, even one that names no member.
            get { return (CountryCodeAlpha3)PlayerPrefs.GetInt("Country"); }
            set { SetInt("Country", (int)value); }
        }

        static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
            // Saving on each set puts the value on disk at once instead of when the app quits.
            PlayerPrefs.Save();
        }

        static void SetString(string key, string value)
        {
            // null is kept as empty text; an unset key reads empty too.
            PlayerPrefs.SetString(key, value ?? string.Empty);
            PlayerPrefs.Save();
        }
    }
}
