namespace LZ6.Helper
{
    /// <summary>
    /// Held by the main window while it runs; the main window itself refuses the system's
    /// suspend and standby queries in its WndProc.
    /// </summary>
    public class PowerManagement
    {
    }
}
