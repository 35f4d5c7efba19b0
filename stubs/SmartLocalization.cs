// Stand-in for SmartLocalization's LanguageManager: the loaded culture is the system's UI culture at
// start ("en" where it has none); ChangeLanguage switches it and tells the listeners.
using System.Globalization;

namespace SmartLocalization
{
	public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

	public class SmartCultureInfo
	{
		public string languageCode;
	}

	public class LanguageManager
	{
		static LanguageManager instance;

		public event ChangeLanguageEventHandler OnChangeLanguage;

		public SmartCultureInfo CurrentlyLoadedCulture = new SmartCultureInfo { languageCode = CultureInfo.CurrentUICulture.Name == "" ? "en" : CultureInfo.CurrentUICulture.Name };

		public static LanguageManager Instance => instance ?? (instance = new LanguageManager());

		public static bool HasInstance => instance != null;

		public void ChangeLanguage(string languageCode)
		{
			CurrentlyLoadedCulture = new SmartCultureInfo { languageCode = languageCode };
			OnChangeLanguage?.Invoke(this);
		}
	}
}
