public class R
{
	/// <summary>
	/// Language columns of StringData, as i18n.CurrentLanguage holds them.
	/// </summary>
	public class Language
	{
		public const int CHINESE = 0;
	}
}
