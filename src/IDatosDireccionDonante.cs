/*
 * Address contract made of three settable strings: departamento, municipio, complemento.
 */
namespace ConnectorNetSalvador
{
    public interface IDatosDireccionDonante
    {
        string departamento { get; set; }
        string municipio { get; set; }
        string complemento { get; set; }
    }
}
