/*
 * Names the person responsible for a voiding request: three strings, each null until set, with no
 * logic.
 */
using System.ComponentModel;

namespace ConnectorNetSalvador
{
    public class DatosResponsable : IDatosResponsable
    {
        [DefaultValue("")]
        public string nombre { get; set; }
        [DefaultValue("")]
        public string tipo_documento { get; set; }
        [DefaultValue("")]
        public string numero_documento { get; set; }
    }
}
