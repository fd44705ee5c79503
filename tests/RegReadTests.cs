/*
 * Checks how CRegRead loads gateway settings from a fixed LocalMachine key: stored values come
 * back through its getters, and an absent key yields fixed defaults and is created. Each test
 * empties the branch, writes any values it needs, calls RegRead, then reads the getters.
 */
using System;
using System.IO;
using Microsoft.Win32;
using RegRead;
using Xunit;

namespace Tests
{
    public class RegReadTests
    {
        const string Heartland = @"Software\QualeFen\Credit Authorization\Heartland";

        static RegReadTests()
        {
            // Mono keeps LocalMachine in this folder: a fresh one, never the machine's own.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", dir);
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so this clears the branch before every test;
        /// passing false stops it throwing when the branch is absent.
        /// </summary>
        public RegReadTests()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\QualeFen", false);
        }

        [Fact]
        public void FreshRegistryGivesTheDefaultsAndCreatesTheKeys()
        {
            CRegRead r = new CRegRead();
            r.RegRead();
            Assert.StartsWith("https://", r.GetUrl());
            Assert.Equal("YOUR_USER_NAME", r.GetUserName());
            Assert.Equal("YOUR_PASSWORD", r.GetPassword());
            Assert.Equal(0, r.GetLicenseID());
            Assert.Equal(0, r.GetSiteID());
            Assert.Equal(0, r.GetDeviceID());
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(Heartland));
        }

        [Fact]
        public void StoredValuesComeBack()
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Heartland))
            {
                k.SetValue("Url", "https://127.0.0.1/gateway");
                k.SetValue("User Name", "clerk");
                k.SetValue("Password", "secret");
                // License and Device IDs are stored as strings and Site ID as an integer, yet all
                // three read back as ints, so either kind of value is accepted.
                k.SetValue("License ID", "12");
                k.SetValue("Site ID", 34);
                k.SetValue("Device ID", "56");
            }
            CRegRead r = new CRegRead();
            r.RegRead();
            Assert.Equal("https://127.0.0.1/gateway", r.GetUrl());
            Assert.Equal("clerk", r.GetUserName());
            Assert.Equal("secret", r.GetPassword());
            Assert.Equal(12, r.GetLicenseID());
            Assert.Equal(34, r.GetSiteID());
            Assert.Equal(56, r.GetDeviceID());
        }

        [Fact]
        public void LicenseIdThatIsNoNumberThrows()
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Heartland))
                k.SetValue("License ID", "none");
            CRegRead r = new CRegRead();
            r.RegRead();
            // RegRead itself does not throw on "none"; the FormatException comes only when
            // GetLicenseID converts the text.
            Assert.Throws<FormatException>(() => r.GetLicenseID());
        }
    }
}
