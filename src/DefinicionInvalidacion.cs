/*
 * Wraps one DatosInvalidacion. The explicit interface property keeps separate storage.
 */
namespace ConnectorNetSalvador
{
    public class DefinicionInvalidacion : IDefinicionInvalidacion
    {
        public DatosInvalidacion invalidacion { get; set; }
        IDatosInvalidacion IDefinicionInvalidacion.invalidacion { get; set; }
    }
}
