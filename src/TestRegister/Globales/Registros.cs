using System.Collections.Generic;

namespace TestRegister.Globales
{
    /// <summary>
    /// All fields are strings, dates and counts included. MainWindow trims NumeroRegistro and token
    /// before storing them in the registry and the ini file.
    /// </summary>
    public class Registros
    {
        public string id { get; set; }
        public string activo { get; set; }
        public
            string NumeroRegistro { get; set; }
        public
            string NumeroLicencias { get; set; }
        public
            string FechaInicio { get; set; }
        public
            string FechaFinal { get; set; }
        public
            string Motivobloqueo { get; set; }
        public
            string Comentario { get; set; }
        public
            string Equipos { get; set; }
        public
            string Proceso { get; set; }
        public
            string fechabloqueo { get; set; }
        public
            string producto { get; set; }
        public string token { get; set; }

        public
            List<ElementosRegistros> ElementosRegistros { get; set; }
    }
}
