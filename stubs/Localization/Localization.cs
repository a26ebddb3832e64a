// Stand-in for the UI localisation library: it keeps the current language.
public class Localization
{
	public static readonly Localization instance = new Localization ();
	public string currentLanguage = "English";
}
