/*
 * Named integer values for folder kinds, with every value set explicitly.
 */
namespace LZ6.Helper
{
	public enum SpecialFolder
	{
		ApplicationData = 26,
		CommonApplicationData = 35,
		CommonProgramFiles = 43,
		Cookies = 33,
		Desktop = 0,
		DesktopDirectory = 16,
		Favorites = 6,
		History = 34,
		InternetCache = 32,
		LocalApplicationData = 28,
		MyComputer = 17,
		MyDocuments = 5,
		MyMusic = 13,
		MyPictures = 39,
		/// <summary>
		/// Personal shares the value 5 with MyDocuments, so converting 5 back to a name can give
		/// either one.
		/// </summary>
		Personal = 5,
		ProgramFiles = 38,
		Programs = 2,
		Recent = 8,
		SendTo = 9,
		StartMenu = 11,
		Startup = 7,
		System = 37,
		Templates = 21
	}
}
