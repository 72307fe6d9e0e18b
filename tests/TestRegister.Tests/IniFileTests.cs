using NSGUTIL;
using System;
using System.IO;
using Xunit;

namespace TestRegister.Tests
{
    public class IniFileTests : IDisposable
    {
        readonly string ruta = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".nsc");

        public void Dispose()
        {
            File.Delete(ruta);
        }

        [Fact]
        public void Write_ReemplazaSuClaveYDejaLoDemas()
        {
            File.WriteAllLines(ruta, new[] { "; apunt00", "[SelfBuy]", "IndexVenta=111", "Otra=1", "", "[Empresa]", "IndexVenta=333" });
            IniFile ini = new IniFile(ruta);
            ini.Write("IndexVenta", "222", "SelfBuy");
            ini.Write("Nueva", "5", "SelfBuy");
            ini.Write("IndexVenta", "444", "Otra");

            Assert.Equal(new[] { "; apunt00", "[SelfBuy]", "IndexVenta=222", "Otra=1", "Nueva=5", "", "[Empresa]", "IndexVenta=333", "[Otra]", "IndexVenta=444" },
                File.ReadAllLines(ruta));
            Assert.Equal("222", new IniFile(ruta).Read("IndexVenta", "SelfBuy"));
        }

        [Fact]
        public void Read_DaVacioSiFaltaFicheroSeccionOClave()
        {
            Assert.Equal("", new IniFile(ruta).Read("IndexVenta", "SelfBuy"));
            File.WriteAllLines(ruta, new[] { "[Empresa]", "IndexVenta=333" });
            Assert.Equal("", new IniFile(ruta).Read("IndexVenta", "SelfBuy"));
            Assert.Equal("", new IniFile(ruta).Read("Otra", "Empresa"));
        }
    }
}
