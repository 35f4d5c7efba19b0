/*
 * Shows one of two inspector strings in the sibling Text: rus for culture code "ru-RU", and eng
 * for "en" and every other code. Start subscribes to LanguageManager's change event and applies
 * the current language at once; OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
	[RequireComponent(typeof(Text))]
	public class EaseLocalizeText : MonoBehaviour
	{
		private Text textObject;

		[Multiline]
		public string rus = string.Empty;

		[Multiline]
		public string eng = string.Empty;

		private void Start()
		{
			this.textObject = base.GetComponent<Text>();
			LanguageManager instance = LanguageManager.Instance;
			instance.OnChangeLanguage += new ChangeLanguageEventHandler(this.OnChangeLanguage);
			this.OnChangeLanguage(instance);
		}

		private void OnDestroy()
		{
			// Checking HasInstance first avoids touching Instance when no manager exists during
			// teardown.
			if (LanguageManager.HasInstance)
			{
				LanguageManager.Instance.OnChangeLanguage -= new ChangeLanguageEventHandler(this.OnChangeLanguage);
			}
		}

		private void OnChangeLanguage(LanguageManager languageManager)
		{
			Debug.Log(LanguageManager.Instance.CurrentlyLoadedCulture.languageCode);
			// Matching is exact, so a code such as "ru" or "en-US" falls through to the English
			// text.
			switch (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode)
			{
			case "en":
				this.textObject.text = this.eng;
				return;
			case "ru-RU":
				this.textObject.text = this.rus;
				return;
			default:
				this.textObject.text = this.eng;
				return;
			}
		}
	}
}
