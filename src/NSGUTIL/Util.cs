using Microsoft.Win32;
using System;

namespace NSGUTIL
{
    public class Util
    {
        // Empresa activa: la guarda el programa en HKEY_CURRENT_USER\SOFTWARE\NSN\Contanet_Gestion\Settings
        public void LocalizaEMpresa(ref short IdEmpresa, ref string Direc, ref string DirEX, ref string Comun, ref string NamEM)
        {
            using (RegistryKey settings = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\NSN\Contanet_Gestion\Settings"))
            {
                if (settings == null)
                {
                    return;
                }
                object valor = settings.GetValue("IdEmpresa");
                if (valor != null)
                {
                    IdEmpresa = Convert.ToInt16(valor);
                }
                Direc = settings.GetValue("Direc", Direc).ToString();
                DirEX = settings.GetValue("DirEX", DirEX).ToString();
                Comun = settings.GetValue("Comun", Comun).ToString();
                NamEM = settings.GetValue("NamEM", NamEM).ToString();
            }
        }
    }
}
