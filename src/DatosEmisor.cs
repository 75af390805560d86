/*
 * Holds the issuer's identity, establishment, contact and activity data, with the address as a
 * separate DatosDireccion object that SetDireccionEmisor builds. All string properties start null,
 * and none is checked.
 */
using System.Runtime.InteropServices;

namespace ConnectorNetSalvador
{
    public class DatosEmisor : IDatosEmisor
    {
        public string nit { get; set; }
        public string nrc { get; set; }
        public string nombre { get; set; }
        public string nombre_comercial { get; set; }
        public string tipo_establecimiento { get; set; }
        public string codigo_establecimiento_mh { get; set; }
        public string codigo_punto_venta { get; set; }
        public string codigo_punto_venta_mh { get; set; }
        public string codigo_actividad { get; set; }
        public string descripcion_actividad { get; set; }
        public string correo { get; set; }
        public string telefono { get; set; }
        public DatosDireccion direccion { get; set; }

        /// <summary>
        /// Replaces the address wholesale on every call. Omitted parts become null rather than
        /// keeping earlier values.
        /// </summary>
        public void SetDireccionEmisor(
            [Optional] string departamento,
            [Optional] string municipio,
            [Optional] string complemento)
        {
            DatosDireccion _direccion = new DatosDireccion()
            {
                departamento = departamento,
                municipio = municipio,
                complemento = complemento
            };
            this.direccion = _direccion;
        }
    }
    /// <summary>
    /// Unlike the receptor and donor address types, this one carries no DefaultValue markers and
    /// implements no interface.
    /// </summary>
    public class DatosDireccion
    {
        public string departamento { get; set; }
        public string municipio { get; set; }
        public string complemento { get; set; }
    }
}
