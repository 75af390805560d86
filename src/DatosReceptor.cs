/*
 * Holds the receiving party: identity, activity, contact details, and an address object built by
 * SetDireccionReceptor. All strings start null despite the DefaultValue markers, tipo_persona
 * starts at 0, and nothing is validated.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ConnectorNetSalvador
{
    public class DatosReceptor : IDatosReceptor
    {
        [DefaultValue("")]
        public string tipo_documento { get; set; }
        [DefaultValue("")]
        public string numero_documento { get; set; }
        [DefaultValue("")]
        public string nrc { get; set; }
        [DefaultValue("")]
        public string nombre { get; set; }
        [DefaultValue("")]
        public string descripcion_actividad { get; set; }
        [DefaultValue("")]
        public string codigo_actividad { get; set; }
        [DefaultValue("")]
        public string nombre_comercial { get; set; }
        [DefaultValue("")]
        public string tipo_establecimiento { get; set; }
        [DefaultValue("")]
        public string codigo_pais { get; set; }
        /// <summary>
        /// This top-level complemento is a separate value from direccion.complemento.
        /// SetDireccionReceptor writes only direccion.complemento.
        /// </summary>
        [DefaultValue("")]
        public string complemento { get; set; }
        public DatosDireccionReceptor direccion { get; set; }
        [DefaultValue("")]
        public string correo { get; set; }
        [DefaultValue("")]
        public string correo_cc { get; set; }
        [DefaultValue(0)]
        public int tipo_persona { get; set; }
        [DefaultValue("")]
        public string telefono { get; set; }
        [DefaultValue("")]
        public string titulo_bienes { get; set; }
        /// <summary>
        /// Every call makes a new address object, so omitting a part clears it. Example: a call
        /// with departamento and municipio, followed by a call passing only complemento, leaves
        /// departamento and municipio null.
        /// </summary>
        public void SetDireccionReceptor(
            [Optional] string departamento,
            [Optional] string municipio,
            [Optional] string complemento)
        {
            DatosDireccionReceptor datosDireccionReceptor = new DatosDireccionReceptor()
            {
                departamento = departamento,
                municipio = municipio,
                complemento = complemento
            };
            this.direccion = datosDireccionReceptor;
        }
    }
    /// <summary>
    /// A plain address record with no interface. All three parts start null, whatever the
    /// DefaultValue markers say.
    /// </summary>
    public class DatosDireccionReceptor
    {
        [DefaultValue("")]
        public string departamento { get; set; }
        [DefaultValue("")]
        public string municipio { get; set; }
        [DefaultValue("")]
        public string complemento { get; set; }
    }
}
