namespace TestRegister.Globales
{
    public class ElementosRegistros
    {
    }
}
