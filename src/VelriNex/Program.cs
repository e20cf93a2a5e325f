/*
 * Starts the program: ensures a folder named after the GUI assembly exists under the all-users
 * application data folder, and loads its .ini file into the CustomSection that GetConfig returns.
 * It then applies command-line switches and runs MainGui, unless another instance already holds
 * the named mutex.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;


namespace VelriNex
{
    static class Program
    {
        static CustomSection customSection = null;
        public static Mutex instanceMutex;
        public static CustomSection GetConfig()
        {
            return customSection;
        }

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            bool aIsNewInstance = true;

            string appDataFolderPath = LZ6.Helper.Path.GetMyAppDataFolder();

            if (!System.IO.Directory.Exists(appDataFolderPath + "//" + Assembly.GetAssembly(typeof(VelriNex.Gui.MainGui)).GetName().Name))
            {
                System.IO.Directory.CreateDirectory(appDataFolderPath + "//" + Assembly.GetAssembly(typeof(VelriNex.Gui.MainGui)).GetName().Name);
            }
            // The file is named after the same assembly inside that folder, e.g. for assembly name
            // App: <common data folder>//App//App.ini.
            string iniFile = appDataFolderPath + "//" + Assembly.GetAssembly(typeof(VelriNex.Gui.MainGui)).GetName().Name + "//" + Assembly.GetAssembly(typeof(VelriNex.Gui.MainGui)).GetName().Name + ".ini";
            customSection = new CustomSection(iniFile);

            foreach (string arg in Args)
            {
                // -f in any letter case enables the bootloader option of the firmware update page
                // before any window exists.
                if (arg.ToLower() == "-f")
                    LZ6.Gui.TabPages.ControlModulFirmwareUpdate.allowbootloader = true;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Create a new mutex
            // This mutex is to prevent multiple instances of this application
            // http://www.codeproject.com/KB/cs/avoidappinstances.aspx
            instanceMutex = new Mutex(true, "{B5221215-834E-41FF-99EB-0816BEA406BE}", out aIsNewInstance);
            if (!aIsNewInstance)
            {
                // An instance of the application is already running
                // Exit this instance of the application
                return;
            }

            Application.Run(new VelriNex.Gui.MainGui());
        }
    }
}
