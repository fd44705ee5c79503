/*
 * Loads payment gateway connection settings from the local machine registry key
 * Software\QualeFen\Credit Authorization\Heartland, creating any missing key on the way, and
 * substitutes a built-in default for each value that is not present. RegRead must run before the
 * getters: until then the cached strings are null, the string getters return null and the numeric
 * getters throw from Int32.Parse.
 */
using System;

namespace RegRead
{
    public class CRegRead 
    {
        private string sUrlDefault = "https://posgateway.cert.secureexchange.net/Hps.Exchange.PosGateway.UAT/PosGatewayService.asmx";
        private string sUserNameDefault = "YOUR_USER_NAME";
        private string sPasswordDefault = "YOUR_PASSWORD";
        private string sLicenseIDDefault = "0";
        private string sSiteIDDefault = "0";
        private string sDeviceIDDefault = "0";
        String sLicenseID;
        String sSiteID;
        String sDeviceID;
        String sUrl;
        String sUserName;
        String sPassword;
        public void RegRead()
        {

            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine;
            // Each level is checked and created if absent, then reopened writable so the next
            // child can be created under it.
            if (regKey.OpenSubKey("Software", true) == null)
                regKey.CreateSubKey("Software");
            regKey = regKey.OpenSubKey("Software", true);

            if (regKey.OpenSubKey("QualeFen", true) == null)
                regKey.CreateSubKey("QualeFen");
            regKey = regKey.OpenSubKey("QualeFen", true);

            if (regKey.OpenSubKey("Credit Authorization", true) == null)
                regKey.CreateSubKey("Credit Authorization");
            regKey = regKey.OpenSubKey("Credit Authorization", true);

            // The last key is only read, so it is reopened without write access.
            if (regKey.OpenSubKey("Heartland") == null)
                regKey.CreateSubKey("Heartland", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
            regKey = regKey.OpenSubKey("Heartland");
            // GetValue returns the supplied default when the value name is absent, so a freshly
            // created key yields the defaults declared above.
            sUrl = regKey.GetValue("Url", sUrlDefault).ToString();
            sUserName = regKey.GetValue("User Name", sUserNameDefault).ToString();
            sPassword = regKey.GetValue("Password", sPasswordDefault).ToString();
            sLicenseID = regKey.GetValue("License ID", sLicenseIDDefault).ToString();
            sSiteID = regKey.GetValue("Site ID", sSiteIDDefault).ToString();
            sDeviceID = regKey.GetValue("Device ID", sDeviceIDDefault).ToString();
            regKey.Close();
        }
        public string GetUrl()
        {
            return sUrl;
        }
        public string GetUserName()
        {
            return sUserName;
        }
        public string GetPassword()
        {
            return sPassword;
        }
        /// <summary>
        /// Parsed on every call; a non-numeric registry string makes Int32.Parse throw
        /// FormatException.
        /// </summary>
        public int GetLicenseID()
        {
            return Int32.Parse(sLicenseID);
        }
        public int GetSiteID()
        {
            return Int32.Parse(sSiteID);
        }
        public int GetDeviceID()
        {
            return Int32.Parse(sDeviceID);
        }
    }
}
