/*
 * Checks that Registration.CheckLic reports the Trial level both before any licence file is
 * written and after a key file is placed in the application data folder.
 */
using System.IO;
using VelriNex.ProductRegistration;
using Xunit;

namespace VelriNex.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void WithoutAValidKeyTheLevelIsTrial()
        {
            Unit.Plug();
            Assert.Equal(LicContain.LicLevel.Trial, Registration.CheckLic().getLicLevel());

            string dir = SerialCode.GetMyAppDataFolder() + "/VelriNex";
            // The folder is created first so that WriteAllText does not fail when it does not
            // exist yet.
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "/VelriNex.LIC", "ABCDE-FGHIJKLMNO-PQRSTUVWXY-ZABCDEFGHIJKLMNOPQRSTUVWXY\r\n");
            Assert.Equal(LicContain.LicLevel.Trial, Registration.CheckLic().getLicLevel());
        }
    }
}
