namespace TestRegister.Globales
{
    /// <summary>
    /// Every property is private, so code outside this class can neither read nor set any of them.
    /// </summary>
    public class Autorizados
    {

        private int id { get; set; }
        private
            string NombreAutorizados { get; set; }
        private
            string NifAutorizado { get; set; }
        private
            string TelefonoAutorizado { get; set; }
        private
            string tipoautorizacion { get; set; }
        private
            string fechainicio { get; set; }
        private
            string fechafinalizacion { get; set; }
        private
            string comentario { get; set; }
    }
}
