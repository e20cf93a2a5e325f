using System.Windows.Forms;

namespace VelriNex.Helper
{
	/// <summary>
	/// Renderer of the main window's menu and tool strip.
	/// </summary>
	public class EasyRender : ToolStripProfessionalRenderer
	{
	}
}
