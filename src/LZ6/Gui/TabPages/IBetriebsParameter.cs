using USB;

namespace LZ6.Gui.TabPages
{
	/// <summary>
	/// A page that shows operating parameters: it loads them from and saves them into the
	/// EEPROM image.
	/// </summary>
	internal interface IBetriebsParameter
	{
		void LoadBetriebsparameter(EepromData cfg);
		void SaveBetriebsparameter(EepromData cfg);
	}
}
