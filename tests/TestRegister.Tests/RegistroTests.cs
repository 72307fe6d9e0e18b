using JalviRen;
using NSGUTIL;
using System;
using System.IO;
using Xunit;

namespace TestRegister.Tests
{
    // Todo lo que toca el registro va en esta clase, para que no se ejecute a la vez
    public class RegistroTests
    {
        [Fact]
        public void RegEdit_GuardaYLeeEnSuSitio()
        {
            RegEdit reg = new RegEdit();
            reg.Save_Registry("Register", "R-1234");
            reg.Save_Registry("Register", "R-5678", "Otra");
            reg.Save_Registry("Register", "R-9999", "Ignorada", null, "TestRegister_Pruebas");

            Assert.Equal("R-1234", reg.Read_Registry("Register"));
            Assert.Equal("R-5678", reg.Read_Registry("Register", "Otra"));
            Assert.Equal("R-9999", reg.Read_Registry("Register", null, null, "TestRegister_Pruebas"));
            Assert.Equal("", reg.Read_Registry("Register", "Ignorada", null, "TestRegister_Pruebas_Falta"));
            Assert.Equal("", reg.Read_Registry("ClaveNuncaGuardada"));
        }

        [Fact]
        public void LocalizaEMpresa_LeeLaEmpresaQueGuardaRegEditYSuApunt00()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(carpeta);
            RegEdit reg = new RegEdit();
            reg.Save_Registry("IdEmpresa", "7");
            reg.Save_Registry("Direc", carpeta);
            reg.Save_Registry("DirEX", carpeta + "EX");
            reg.Save_Registry("Comun", carpeta + "COM");
            reg.Save_Registry("NamEM", "Empresa de Pruebas");

            short IdEmpresa = 0;
            string Direc = "", DirEX = "", Comun = "", NamEM = "";
            new Util().LocalizaEMpresa(ref IdEmpresa, ref Direc, ref DirEX, ref Comun, ref NamEM);

            Assert.Equal(7, IdEmpresa);
            Assert.Equal(carpeta, Direc);
            Assert.Equal(carpeta + "EX", DirEX);
            Assert.Equal(carpeta + "COM", Comun);
            Assert.Equal("Empresa de Pruebas", NamEM);

            // Como Verificar: el token se guarda en apunt00.nsc de la carpeta de la empresa
            new IniFile(Direc + "\\apunt00.nsc").Write("IndexVenta", "24680", "SelfBuy");
            Assert.Equal("24680", new IniFile(Direc + "\\apunt00.nsc").Read("IndexVenta", "SelfBuy"));
            Directory.Delete(carpeta, true);
        }
    }
}
