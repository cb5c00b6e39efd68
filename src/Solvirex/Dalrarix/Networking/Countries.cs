/*
 * Country codes for the player's profile: Settings saves one as the enum's number, and the
 * tournament view turns each code it receives into a name through Locale. Country pairs a code
 * text with a name, and Continentals lists regions.
 */
namespace Solvirex.Dalrarix.Networking
{
    public struct Country
    {
        public string Code;
        public string Name;
    }

    /// <summary>
    /// Members number from 0 in the order written, and Settings stores that number, so inserting or
    /// reordering members changes which country a saved value reads back as; a key never set reads
    /// 0, which is USA.
    /// </summary>
    public enum CountryCodeAlpha3
    {
        USA,
        MEX,
        CAN,
        CRI,
        PAN,

        BRA,
        COL,
        ARG,
        PER,
        VEN,
        CHL,
        URY,

        NGA,
        EGY,
        ZAF,
        KEN,
        MAR,

        TUR,

        ITA,
        ESP,
        GRC,
        PRT,
        ISR,

        SRB,
        HRV,
        SVN,
        CYP,

        DEU,
        FRA,
        NLD,
        BEL,
        AUT,
        CHE,
        GBR,

        SWE,
        DNK,
        FIN,
        NOR,

        IRL,
        LTU,
        LVA,
        EST,

        RUS,
        UKR,
        POL,
        ROU,
        CZE,
        HUN,
        BLR,
        BGR,
        SVK,

        IND,
        PAK,
        BGD,
        IRN,
        SAU,
        UZB,
        LBN,

        CHN,
        JPN,
        KOR,
        TWN,
        HKG,
        MNG,

        IDN,
        PHL,
        VNM,
        THA,
        MYS,
        SGP,

        AUS,
        NZL,

        NNN
    }

    public enum Continentals
    {
        NorthAmerica,
        SouthAmerica,
        Africa,
        SouthernEurope,
        WesternEurope,
        NorthernEurope,
        EasternEurope,
        WesternSourthernAsia,
        EastAsia,
        SouthEasternAsia,
        Oceania,
    }
}
