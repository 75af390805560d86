/*
 * The requester of a voiding request: four strings, including an email, each null until set.
 * DatosInvalidacion holds one.
 */
using System.ComponentModel;

namespace ConnectorNetSalvador
{
    public class DatosSolicitante : IDatosSolicitante
    {
        [DefaultValue("")]
        public string nombre { get; set; }
        [DefaultValue("")]
        public string tipo_documento { get; set; }
        [DefaultValue("")]
        public string numero_documento { get; set; }
        [DefaultValue("")]
        public string correo { get; set; }
    }
}
