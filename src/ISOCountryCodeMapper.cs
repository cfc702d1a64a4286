/*
 * Maps the device's language setting, read from Application.systemLanguage, to an uppercase
 * two-letter code through one fixed switch, so callers get a short string to send with requests.
 * The method is static and reads no instance state, so it is called on the class without needing a
 * component in the scene.
 */
using UnityEngine;

public class ISOCountryCodeMapper : MonoBehaviour
{
	public static string Get2LetterISOCodeFromSystemLanguage()
	{
		SystemLanguage sl = Application.systemLanguage;
		// Default kept when the language has no case below, such as SystemLanguage.Unknown, so the
		// method never returns null or an empty string.
		string        cc = "PN";

		switch(sl)
		{
			// Each case only assigns and breaks, so exactly one code is chosen; for example a
			// device set to German leaves cc as "DE".
			case (SystemLanguage.Afrikaans):			{ cc = "AF"; break; } 
			case (SystemLanguage.Arabic):				{ cc = "AR"; break; } 
			case (SystemLanguage.Basque): 				{ cc = "EU"; break; } 
			case (SystemLanguage.Belarusian):			{ cc = "BY"; break; } 
			case (SystemLanguage.Bulgarian): 			{ cc = "BG"; break; } 
			case (SystemLanguage.Catalan):				{ cc = "CA"; break; } 
			case (SystemLanguage.Chinese):				{ cc = "ZH"; break; }
			case (SystemLanguage.Czech): 				{ cc = "CS"; break; } 
			case (SystemLanguage.Danish):				{ cc = "DA"; break; } 
			case (SystemLanguage.Dutch):				{ cc = "NL"; break; } 
			case (SystemLanguage.English):				{ cc = "EN"; break; } 
			case (SystemLanguage.Estonian):				{ cc = "ET"; break; } 
			case (SystemLanguage.Faroese): 				{ cc = "FO"; break; } 
			case (SystemLanguage.Finnish):				{ cc = "FI"; break; } 
			case (SystemLanguage.French):				{ cc = "FR"; break; }
			case (SystemLanguage.German): 				{ cc = "DE"; break; } 
			case (SystemLanguage.Greek): 				{ cc = "EL"; break; }
			case (SystemLanguage.Hebrew):				{ cc = "IW"; break; }
			case (SystemLanguage.Hungarian): 			{ cc = "HU"; break; } 
			case (SystemLanguage.Icelandic): 			{ cc = "IS"; break; } 
			case (SystemLanguage.Indonesian):			{ cc = "IN"; break; } 
			case (SystemLanguage.Italian): 				{ cc = "IT"; break; } 
			case (SystemLanguage.Japanese):				{ cc = "JA"; break; } 
			case (SystemLanguage.Korean):				{ cc = "KO"; break; } 
			case (SystemLanguage.Latvian):				{ cc = "LV"; break; } 
			case (SystemLanguage.Lithuanian): 			{ cc = "LT"; break; } 
			case (SystemLanguage.Norwegian):			{ cc = "NO"; break; } 
			case (SystemLanguage.Polish):				{ cc = "PL"; break; }
			case (SystemLanguage.Portuguese): 			{ cc = "PT"; break; } 
			case (SystemLanguage.Romanian):				{ cc = "RO"; break; } 
			case (SystemLanguage.Russian): 				{ cc = "RU"; break; } 
			case (SystemLanguage.SerboCroatian):		{ cc = "SH"; break; } 
			case (SystemLanguage.Slovak):				{ cc = "SK"; break; } 
			case (SystemLanguage.Slovenian): 			{ cc = "SL"; break; } 
			case (SystemLanguage.Spanish):				{ cc = "ES"; break; }
			case (SystemLanguage.Swedish):				{ cc = "SV"; break; } 
			case (SystemLanguage.Thai): 				{ cc = "TH"; break; } 
			case (SystemLanguage.Turkish):				{ cc = "TR"; break; } 
			case (SystemLanguage.Ukrainian):			{ cc = "UK"; break; } 
			case (SystemLanguage.Vietnamese): 			{ cc = "VI"; break; } 
		}
		// Computed afresh on each call, so a change of device language shows up on the next call,
		// with "PN" returned unchanged when nothing matched.
		return cc;
	}
}
