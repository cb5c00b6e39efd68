/*
 * Provides static country lookup tables keyed by three-letter codes, and a parser that turns code
 * text back into the enum. Countries groups Country records under four region names and stores
 * each code as the enum member's name, which StringToCountryCodeAlpha3 can turn back into a key
 * for CountryNames. Countries reads CountryNames while it is being built. Static field
 * initializers run in textual order, so CountryNames must stay declared first, or that read would
 * hit a null dictionary and the type initializer would throw.
 */
using System;
using System.Collections.Generic;

namespace Solvirex.Dalrarix.Networking
{
	/// <summary>
	/// Every member shown is static, so all callers share one copy of each table. Because the
	/// dictionaries are public mutable fields, any change a caller makes is seen everywhere.
	/// </summary>
	public class Locale
	{
		/// <summary>
		/// NNN maps to "unspecified", so the fallback returned by StringToCountryCodeAlpha3 always
		/// finds an entry here. Any enum value not listed here makes the indexer throw
		/// KeyNotFoundException, so adding an enum member without an entry here breaks lookups by
		/// that member.
		/// </summary>
		public static Dictionary<CountryCodeAlpha3, string> CountryNames = new Dictionary<CountryCodeAlpha3, string>()
		{
			{ CountryCodeAlpha3.USA, "United States" },
			{ CountryCodeAlpha3.MEX, "Mexico" },
			{ CountryCodeAlpha3.CAN, "Canada" },
			{ CountryCodeAlpha3.CRI, "Costa Rica" },
			{ CountryCodeAlpha3.PAN, "Panama" },
			{ CountryCodeAlpha3.BRA, "Brazil" },
			{ CountryCodeAlpha3.COL, "Colombia" },
			{ CountryCodeAlpha3.ARG, "Argentina" },
			{ CountryCodeAlpha3.PER, "Peru" },
			{ CountryCodeAlpha3.VEN, "Venezuela" },
			{ CountryCodeAlpha3.CHL, "Chile" },
			{ CountryCodeAlpha3.URY, "Uruguay" },
			{ CountryCodeAlpha3.NGA, "Nigeria" },
			{ CountryCodeAlpha3.EGY, "Egypt" },
			{ CountryCodeAlpha3.ZAF, "South Africa" },
			{ CountryCodeAlpha3.KEN, "Kenya" },
			{ CountryCodeAlpha3.MAR, "Morocco" },
			{ CountryCodeAlpha3.TUR, "Turkey" },
			{ CountryCodeAlpha3.ITA, "Italy" },
			{ CountryCodeAlpha3.ESP, "Spain" },
			{ CountryCodeAlpha3.GRC, "Greece" },
			{ CountryCodeAlpha3.PRT, "Portugal" },
			{ CountryCodeAlpha3.ISR, "Israel" },
			{ CountryCodeAlpha3.SRB, "Serbia" },
			{ CountryCodeAlpha3.HRV, "Croatia" },
			{ CountryCodeAlpha3.SVN, "Slovenia" },
			{ CountryCodeAlpha3.CYP, "Cyprus" },
			{ CountryCodeAlpha3.DEU, "Germany" },
			{ CountryCodeAlpha3.FRA, "France" },
			{ CountryCodeAlpha3.NLD, "Netherlands" },
			{ CountryCodeAlpha3.BEL, "Belgium" },
			{ CountryCodeAlpha3.AUT, "Austria" },
			{ CountryCodeAlpha3.CHE, "Switzerland" },
			{ CountryCodeAlpha3.GBR, "United Kingdom" },
			{ CountryCodeAlpha3.SWE, "Sweden" },
			{ CountryCodeAlpha3.DNK, "Denmark" },
			{ CountryCodeAlpha3.FIN, "Finland" },
			{ CountryCodeAlpha3.NOR, "Norway" },
			{ CountryCodeAlpha3.IRL, "Ireland" },
			{ CountryCodeAlpha3.LTU, "Lithuania" },
			{ CountryCodeAlpha3.LVA, "Latvia" },
			{ CountryCodeAlpha3.EST, "Estonia" },
			{ CountryCodeAlpha3.RUS, "Russia" },
			{ CountryCodeAlpha3.UKR, "Ukraine" },
			{ CountryCodeAlpha3.POL, "Poland" },
			{ CountryCodeAlpha3.ROU, "Romania" },
			{ CountryCodeAlpha3.CZE, "Czech Republic" },
			{ CountryCodeAlpha3.HUN, "Hungary" },
			{ CountryCodeAlpha3.BLR, "Belarus" },
			{ CountryCodeAlpha3.BGR, "Bulgaria" },
			{ CountryCodeAlpha3.SVK, "Slovakia" },
			{ CountryCodeAlpha3.IND, "India" },
			{ CountryCodeAlpha3.PAK, "Pakistan" },
			{ CountryCodeAlpha3.BGD, "Bangladesh" },
			{ CountryCodeAlpha3.IRN, "Iran" },
			{ CountryCodeAlpha3.SAU, "Saudi Arabia" },
			{ CountryCodeAlpha3.UZB, "Uzbekistan" },
			{ CountryCodeAlpha3.LBN, "Lebanon" },
			{ CountryCodeAlpha3.CHN, "China" },
			{ CountryCodeAlpha3.JPN, "Japan" },
			{ CountryCodeAlpha3.KOR, "South Korea" },
			{ CountryCodeAlpha3.TWN, "Taiwan" },
			{ CountryCodeAlpha3.HKG, "Hong Kong" },
			{ CountryCodeAlpha3.MNG, "Mongolia" },
			{ CountryCodeAlpha3.IDN, "Indonesia" },
			{ CountryCodeAlpha3.PHL, "Philippines" },
			{ CountryCodeAlpha3.VNM, "Vietnam" },
			{ CountryCodeAlpha3.THA, "Thailand" },
			{ CountryCodeAlpha3.MYS, "Malaysia" },
			{ CountryCodeAlpha3.SGP, "Singapore" },
			{ CountryCodeAlpha3.AUS, "Australia" },
			{ CountryCodeAlpha3.NZL, "New Zealand" },
			{ CountryCodeAlpha3.NNN, "unspecified" },
		};
		
		/// <summary>
		/// Each Code is the enum's ToString() text, for example "MEX". Each Name is set per entry,
		/// and only the USA entry reads its name from CountryNames, so editing a name in
		/// CountryNames changes no other entry here. The regions cover only some of the countries
		/// in CountryNames: DEU, for example, has a name but belongs to no region.
		/// </summary>
		public static Dictionary<string, List<Country>> Countries = new Dictionary<string, List<Country>>()
		{
			{ "North America", new List<Country>()
				{ new Country() { Code = CountryCodeAlpha3.USA.ToString(), Name = CountryNames[CountryCodeAlpha3.USA] },
				new Country() { Code = CountryCodeAlpha3.MEX.ToString(), Name = "Mexico" },
				new Country() { Code = CountryCodeAlpha3.CAN.ToString(), Name = "Canada" },
				new Country() { Code = CountryCodeAlpha3.CRI.ToString(), Name = "CRI" },
				new Country() { Code = CountryCodeAlpha3.PAN.ToString(), Name = "PAN" }
				}
			},
			{ "South America", new List<Country>()
				{ new Country() { Code = CountryCodeAlpha3.BRA.ToString(), Name = "BRA" },
				new Country() { Code = CountryCodeAlpha3.COL.ToString(), Name = "COL" },
				new Country() { Code = CountryCodeAlpha3.ARG.ToString(), Name = "ARG" },
				new Country() { Code = CountryCodeAlpha3.PER.ToString(), Name = "PER" },
				new Country() { Code = CountryCodeAlpha3.VEN.ToString(), Name = "VEN" },
				new Country() { Code = CountryCodeAlpha3.CHL.ToString(), Name = "CHL" },
				new Country() { Code = CountryCodeAlpha3.URY.ToString(), Name = "URY" }
				}
			},
			{ "Africa", new List<Country>()
				{ new Country() { Code = CountryCodeAlpha3.NGA.ToString(), Name = "NGA" },
				new Country() { Code = CountryCodeAlpha3.EGY.ToString(), Name = "EGY" },
				new Country() { Code = CountryCodeAlpha3.ZAF.ToString(), Name = "ZAF" },
				new Country() { Code = CountryCodeAlpha3.KEN.ToString(), Name = "KEN" },
				new Country() { Code = CountryCodeAlpha3.MAR.ToString(), Name = "MAR" },
				}
			},
			{ "Southern Europe", new List<Country>()
				{ new Country() { Code = CountryCodeAlpha3.TUR.ToString(), Name = "TUR" },
				new Country() { Code = CountryCodeAlpha3.ITA.ToString(), Name = "ITA" },
				new Country() { Code = CountryCodeAlpha3.ESP.ToString(), Name = "ESP" },
				new Country() { Code = CountryCodeAlpha3.GRC.ToString(), Name = "GRC" },
				new Country() { Code = CountryCodeAlpha3.PRT.ToString(), Name = "PRT" },
				new Country() { Code = CountryCodeAlpha3.ISR.ToString(), Name = "ISR" },
				new Country() { Code = CountryCodeAlpha3.SRB.ToString(), Name = "SRB" },
				new Country() { Code = CountryCodeAlpha3.HRV.ToString(), Name = "HRV" },
				new Country() { Code = CountryCodeAlpha3.SVN.ToString(), Name = "SVN" },
				new Country() { Code = CountryCodeAlpha3.CYP.ToString(), Name = "CYP" },
				}
			},
		};

		/// <summary>
		/// Converts a member name such as "USA" into its enum value, for example to turn a
		/// Country.Code back into a key for CountryNames. A null, empty or unknown name, "usa" among
		/// them, is no particular country: NNN.
		/// </summary>
		public static CountryCodeAlpha3 StringToCountryCodeAlpha3(string name)
		{
			// If parsing fails, TryParse leaves this at the enum's default value. That value is
			// ignored, because the method then returns NNN instead.
			CountryCodeAlpha3 code;
			// TryParse also accepts numeric text, so "999" parses to the value 999 even though no
			// member has that value. IsDefined rejects such values, so the method returns only
			// named members or NNN. For example, "PAN" gives PAN, but "999" falls through to NNN.
			if (Enum.TryParse(name, out code) && Enum.IsDefined(typeof(CountryCodeAlpha3), code)) return code;
			// Callers never get an exception or an undefined value, so they cannot tell an
			// unrecognized string from a literal "NNN".
			return CountryCodeAlpha3.NNN;
		}
	}
}
