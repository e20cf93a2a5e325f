/*
 * Same names and values as LZ6.Helper.SpecialFolder, but a separate type, so converting between
 * the two needs a cast.
 */
namespace VelriNex.ProductRegistration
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
		/// Personal and MyDocuments are both 5, so they act as aliases.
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
