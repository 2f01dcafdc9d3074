using System;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;

namespace DeviceUpdater
{
    /// <summary>
    /// The UI language, read from the product's registry key.
    /// </summary>
    public class CLocalization
    {
        private static CLocalization instance;
        private string language;

        private CLocalization()
        {
        }

        public static CLocalization getInstance()
        {
            if (instance == null)
            {
                instance = new CLocalization();
            }
            return instance;
        }

        // Reads HKCU\Software\<productName>\Language; null when the key or value is missing
        public void retrieveRegistry(string productName)
        {
            language = null;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\" + productName))
            {
                if (key != null)
                {
                    language = key.GetValue("Language") as string;
                }
            }
        }

        // Without a language the current UI culture stays
        public CultureInfo getCulture()
        {
            if (string.IsNullOrEmpty(language))
            {
                return Thread.CurrentThread.CurrentUICulture;
            }
            return new CultureInfo(language);
        }
    }
}
