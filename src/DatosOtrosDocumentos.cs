/*
 * Collects the other documents attached to a document. DatosOtrosDocumentos appends
 * OtrosDocumentos entries in call order and hands out its list for
 * DatosDocumento.SetOtrosDocumentos. Each entry may carry a DatosMedico.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ConnectorNetSalvador
{
    public class DatosOtrosDocumentos : IDatosOtrosDocumentos
    {
        List<OtrosDocumentos> otrosDocumentos = new List<OtrosDocumentos>();
        /// <summary>
        /// Maps the camelCase arguments onto the snake_case properties, with descipcion feeding
        /// descripcion. Omitted arguments arrive as null or 0, and medico stays null. An entry that
        /// needs a medico must be built, given SetMedico, and passed to the other overload.
        /// </summary>
        public void SetOtroDocumento(
            [Optional] int codigo,
            [Optional] string descipcion,
            [Optional] string detalle,
            [Optional] int modoTransporte,
            [Optional] string placaTransporte,
            [Optional] string identificadorConductor,
            [Optional] string nombreConductor)
        {
            OtrosDocumentos otroDocumento = new OtrosDocumentos()
            {
                codigo = codigo,
                descripcion = descipcion,
                detalle = detalle,
                modo_transporte = modoTransporte,
                placa_transporte = placaTransporte,
                identificador_conductor = identificadorConductor,
                nombre_conductor = nombreConductor
            };
            this.otrosDocumentos.Add(otroDocumento);
        }
        /// <summary>
        /// Returns the list itself, so entries added after DatosDocumento.SetOtrosDocumentos still
        /// reach the document.
        /// </summary>
        public List<OtrosDocumentos> GetOtrosDocumentos()
        {
            return this.otrosDocumentos;
        }
        public void SetOtroDocumento(OtrosDocumentos otrosDocumentos)
        {
            this.otrosDocumentos.Add(otrosDocumentos);
        }
    }
    public class OtrosDocumentos : IOtrosDocumentos
    {
        [DefaultValue(0)]
        public int codigo { get; set; }
        [DefaultValue("")]
        public string descripcion { get; set; }
        public string detalle { get; set; }
        [DefaultValue(0)]
        public int modo_transporte { get; set; }
        [DefaultValue("")]
        public string placa_transporte { get; set; }
        [DefaultValue("")]
        public string identificador_conductor { get; set; }
        [DefaultValue("")]
        public string nombre_conductor { get; set; }
        /// <summary>
        /// The explicit IOtrosDocumentos.medico has its own storage. SetMedico fills only this
        /// public property.
        /// </summary>
        public DatosMedico medico { get; set; }
        IDatosMedico IOtrosDocumentos.medico { get; set; }
        public void SetMedico(DatosMedico medico)
        {
            this.medico = medico;
        }
    }
    /// <summary>
    /// The DefaultValue markers only describe a default: the strings start null and tipo_servicio
    /// starts at 0.
    /// </summary>
    public class DatosMedico : IDatosMedico
    {
        [DefaultValue("")]
        public string nombre { get; set; }
        public string nit { get; set; }
        [DefaultValue("")]
        public string documento { get; set; }
        [DefaultValue(0)]
        public int tipo_servicio { get; set; }
    }
}
