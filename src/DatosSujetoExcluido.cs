/*
 * Holds the sujeto_excluido party of a document, with contact strings and an address object built
 * by SetDireccion. None of the values is checked.
 */
using System.Runtime.InteropServices;

namespace ConnectorNetSalvador
{
    public class DatosSujetoExcluido : IDatosSujetoExcluido
    {
        public string tipo_documento { get; set; }
        public string numero_documento { get; set; }
        public string nombre { get; set; }
        public string codigo_actividad { get; set; }
        public string correo { get; set; }
        public string correos_cc { get; set; }
        public DireccionSujetoExcluido direccion { get; set; }
        /// <summary>
        /// Replaces the address with a new object on each call. Parts left out become null instead
        /// of keeping earlier values.
        /// </summary>
        public void SetDireccion(
            [Optional] string departamento,
            [Optional] string municipio,
            [Optional] string complemento)
        {
            DireccionSujetoExcluido _direccion = new DireccionSujetoExcluido()
            {
                departamento = departamento,
                municipio = municipio,
                complemento = complemento
            };
            this.direccion = _direccion;
        }
    }
    /// <summary>
    /// All three parts start null, and nothing here fills them besides SetDireccion or direct
    /// assignment.
    /// </summary>
    public class DireccionSujetoExcluido : IDireccionSujetoExcluido
    {
        public string departamento { get; set; }
        public string municipio { get; set; }
        public string complemento { get; set; }
    }
}
