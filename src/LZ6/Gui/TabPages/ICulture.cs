/*
 * Internal contract whose implementers receive a ResourceManager and a CultureInfo together.
 */
using System.Globalization;
using System.Resources;
namespace LZ6.Gui.TabPages
{
	internal interface ICulture
	{
		void adjustCulture(ResourceManager rm, CultureInfo culture);
	}
}
