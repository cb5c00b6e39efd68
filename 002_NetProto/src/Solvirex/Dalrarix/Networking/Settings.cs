namespace Solvirex.Dalrarix.Networking
{
    /// <summary>
    /// Who the player is, as the last login, sign-up or profile edit left it.
    /// </summary>
    public static class Settings
    {
        public static uint Uid { get; set; }
        public static string Uuid { get; set; }
        public static string Email { get; set; }
        public static string Password { get; set; }
        public static string NickName { get; set; }
        public static string Status { get; set; }
        public static int LoginMethod { get; set; }
        public static CountryCodeAlpha3 Country { get; set; }
    }
}
