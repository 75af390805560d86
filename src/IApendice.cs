/*
 * Declares an appendix entry as three settable strings: campo, etiqueta, valor.
 */
namespace ConnectorNetSalvador
{
    public interface IApendice
    {
        string campo { get; set; }
        string etiqueta { get; set; }
        string valor { get; set; }
    }
}
