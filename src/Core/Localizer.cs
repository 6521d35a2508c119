using System;
using System.Reflection;
using UnityEngine;

namespace Core
{
	/// <summary>
	/// The language the game shows: its code, its texts, whether its lines break between any two
	/// characters, and its plain and bold fonts, taken from the scene's Fonts holder. The sources
	/// hold no text tables, so a text code shows as the code itself.
	/// </summary>
	public sealed class Localizer
	{
		[NonSerialized]
		static Localizer _instance;

		/// <summary>
		/// The language code: en, ko, zh (simplified), tw (traditional), ja, es, pt, de, th, vi or ru.
		/// </summary>
		public string current_local = "en";

		private static readonly string[] LANGUAGES = { "en", "ko", "zh", "tw", "ja", "es", "pt", "de", "th", "vi", "ru" };

		public static Localizer instance()
		{
			if (_instance == null)
				_instance = new Localizer();
			return _instance;
		}

		public static Localizer GetInstance()
		{
			return instance();
		}

		public string language()
		{
			return current_local;
		}

		public string GetLanguageCode()
		{
			return language();
		}

		public string text(string code)
		{
			return code;
		}

		public static Localizer Instance()
		{
			return instance();
		}

		public string __ne7cf46a078fed4fafd0b5e3a()
		{
			return language();
		}

		public string GetLanguage()
		{
			return language();
		}

		/// <summary>
		/// The three-letter key of the language in server tables ("KOR" ...).
		/// </summary>
		public string GetLanguageKey()
		{
			string[] keys = { "ENG", "KOR", "CHN", "TWN", "JPN", "ESP", "POR", "GER", "THA", "VNM", "RUS" };
			return keys[Math.Max(0, Array.IndexOf(LANGUAGES, current_local))];
		}

		public string Get(string code)
		{
			return text(code);
		}

		public string Translate(string code)
		{
			return text(code);
		}

		public string __n8f11b05da785e43e713d0377(string code)
		{
			return text(code);
		}

		/// <summary>
		/// Takes the language again from the machine's, English when the game lacks it.
		/// </summary>
		public void Reload()
		{
			string code = System.Globalization.CultureInfo.CurrentUICulture.Name;
			current_local = code.StartsWith("zh") && (code.Contains("TW") || code.Contains("Hant")) ? "tw" : code.Split('-')[0];
			if (Array.IndexOf(LANGUAGES, current_local) < 0)
				current_local = "en";
		}

		public void __n2f0fd1e89b8de1d57292742e()
		{
			Reload();
		}

		/// <summary>
		/// Languages written without spaces between words break lines between any two characters.
		/// </summary>
		public bool isWordBreak()
		{
			return current_local == "ja" || current_local == "zh" || current_local == "tw" || current_local == "th";
		}

		public Font normal_font
		{
			get { return (Font)FontsField("_M_"); }
		}

		public Material normal_material
		{
			get { return (Material)FontsField("_M_mat_"); }
		}

		public Font bold_font
		{
			get { return (Font)FontsField("_B_"); }
		}

		public Material bold_material
		{
			get { return (Material)FontsField("_B_mat_"); }
		}

		/// <summary>
		/// The Fonts holder's entry for the current language (English for a code it lacks), or null
		/// without a holder.
		/// </summary>
		private object FontsField(string suffix)
		{
			Fonts fonts = UnityEngine.Object.FindObjectOfType<Fonts>();
			if (fonts == null)
				return null;
			string[] prefixes = { "enUS", "koKR", "zhCN", "zhTW", "jaJP", "esES", "ptPT", "deDE", "thTH", "viVN", "ruRU" };
			int i = Math.Max(0, Array.IndexOf(LANGUAGES, current_local));
			return typeof(Fonts).GetField(prefixes[i] + suffix, BindingFlags.Public | BindingFlags.Instance).GetValue(fonts);
		}
	}
}
