/*
 * Seven string properties, each null until set, with no logic of their own. DatosDocumento reaches
 * this type through its extension property.
 */
namespace ConnectorNetSalvador
{
    public class DatosExtension : IDatosExtension
    {
        public string nombre_entrega { get; set; }
        public string documento_entrega { get; set; }
        public string nombre_recibe { get; set; }
        public string documento_recibe { get; set; }
        public string observaciones { get; set; }
        public string placa_vehiculo { get; set; }
        public string codigo_empleado { get; set; }
    }
}
