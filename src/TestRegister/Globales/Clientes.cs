using System.Collections.Generic;

namespace TestRegister.Globales
{
    public class Clientes
    {
        public string ClientesId { get; set; }
        public
            string nombre { get; set; }

        public
            List<Registros> Registros { get; set; }
    }
}
