/*
 * Looks up Windows special folders through the shell32 SHGetSpecialFolderPath call, and finds the
 * browser program from the command registered for opening HTML files.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

/* besonderen Ordner nach windows Benennungsstandard ermitteln */

namespace LZ6.Helper
{
    sealed class Path
    {
        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);

        public static string GetCsidlValue(SpecialFolder csidl)
        {
            // 260 characters is the classic Windows path limit. The call's bool result is ignored,
            // and fCreate false means the folder is not created.
            StringBuilder builder = new StringBuilder(260);
            SHGetSpecialFolderPath(IntPtr.Zero, builder, (int)csidl, false);
            return builder.ToString();
        }

        public static string GetMyAppDataFolder()
        {
            return GetCsidlValue(SpecialFolder.CommonApplicationData);
        }

        public static string GetMyDocumentsAppFolder()
        {
            return GetCsidlValue(SpecialFolder.MyDocuments);
        }

        public static string GetDefaultBrowserPath()
        {

            string urlAssociation = @"htmlfile\shell\open\command";

            // The key's default value holds a quoted program path followed by arguments. Splitting
            // on double quotes and taking element 1 returns the text inside the first pair of
            // quotes.
            using (Microsoft.Win32.RegistryKey browserKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(urlAssociation, false))
            {
                //Cut of Default URL from registry key
                return ((string)browserKey.GetValue(null, null)).Split('"')[1];
            }
        
        }
    }
}
