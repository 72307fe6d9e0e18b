using Microsoft.Win32;

namespace JalviRen
{
    class RegEdit
    {
        /// <summary>
        /// Reads a value from HKCU\SOFTWARE\NSN\&lt;program&gt;\&lt;section&gt;. Without Program
        /// this is Contanet_Gestion\Settings. Any missing key, missing value or exception gives ""
        /// instead.
        /// </summary>
        public string Read_Registry(string key, string Section = null, string Default = null, string Program = null)
        {
            string resultado = "";
            string seccion = "Settings";
            string Programa = "Contanet_Gestion";
            if (Section != null)
            {
                seccion = Section;
            }
            // A given Program also clears the section, so any Section passed with it is dropped
            // from the path.
            if (Program != null)
            {
                Programa = Program;
                seccion = "";
            }
            try
            {
                using (RegistryKey regkeyAppName = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\NSN\"+ Programa + "\\"+ seccion))
                {
                    if (regkeyAppName != null)
                    {
                        object objResult = regkeyAppName.GetValue(key);
                        if (objResult != null)
                        {
                            resultado = objResult.ToString();
                        }
                    }
                }
            }
            catch
            { }
            return resultado;
        }
        /// <summary>
        /// Writes a value under the same path rules as Read_Registry. The value is stored as a
        /// string.
        /// </summary>
        public void Save_Registry(string key, string Value, string Section = null, string Default = null, string Program = null)
        {
            string seccion = "Settings";
            string Programa = "Contanet_Gestion";
            if (Section != null)
            {
                seccion = Section;
            }
            if (Program != null)
            {
                Programa = Program;
                seccion = "";
            }
            if (Registry.CurrentUser.GetValue(@"SOFTWARE\NSN\" + Programa + "\\" + seccion, key) == null)
            {
                // CreateSubKey opens the key if it exists and creates it if not, so the first save
                // also builds the path.
                using (RegistryKey regkeyAppName = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\NSN\" + Programa + "\\" + seccion))
                {
                    regkeyAppName.SetValue(key, Value);
                }
            }
            else
            {
                using (RegistryKey regkeyAppName = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\NSN\" + Programa + "\\" + seccion))
                {
                    regkeyAppName.SetValue(key, Value);
                }
            }
        }
    }
}
