/*
 * Third-party sale data: a nit and a name, both null until set.
 */
using System.ComponentModel;

namespace ConnectorNetSalvador
{
    public class DatosVentaTerceros : IDatosVentaTerceros
    {
        [DefaultValue("")]
        public string nit { get; set; }
        [DefaultValue("")]
        public string nombre { get; set; }
    }
}
