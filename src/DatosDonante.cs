/*
 * Holds the donor party of a document, with its address kept as a separate DatosDireccionDonante
 * object built by SetDireccionDonante. Nothing is checked: the strings start null and
 * domicilio_fiscal starts at 0.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ConnectorNetSalvador
{
    public class DatosDonante : IDatosDonante
    {
        public string tipo_documento { get; set; }
        public string numero_documento { get; set; }
        public string nrc { get; set; }
        public string codigo_actividad { get; set; }
        public string nombre { get; set; }
        public string correo { get; set; }
        public DatosDireccionDonante direccion { get; set; }
        public int domicilio_fiscal { get; set; }
        public string codigo_pais { get; set; }
        /// <summary>
        /// Each call replaces the whole address with a new object. Parts omitted in this call
        /// become null, even if an earlier call set them.
        /// </summary>
        public void SetDireccionDonante(
            [Optional] string departamento,
            [Optional] string municipio,
            [Optional] string complemento)
        {
            DatosDireccionDonante datosDireccionDonante = new DatosDireccionDonante()
            {
                departamento = departamento,
                municipio = municipio,
                complemento = complemento
            };
            this.direccion = datosDireccionDonante;
        }
    }
    /// <summary>
    /// The DefaultValue markers don't initialise these parts, so they start null.
    /// </summary>
    public class DatosDireccionDonante : IDatosDireccionDonante
    {
        [DefaultValue("")]
        public string departamento { get; set; }
        [DefaultValue("")]
        public string municipio { get; set; }
        [DefaultValue("")]
        public string complemento { get; set; }
    }
}
