/*
 * Holds the whole document payload: header values, the parties, and lists of related documents,
 * items, payments, appendix entries and other documents. Related documents can be added one at a
 * time with setDocumentosRelacionados. The other Set* methods take a builder object and store the
 * builder's own list reference when it is non-empty, so later additions to that builder also show
 * up here. The DefaultValue attributes only describe a default: every property still starts at its
 * type default, so strings and lists are null until set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ConnectorNetSalvador
{
    public class DatosDocumento : IDatosDocumento
    {
        [DefaultValue(0)]
        public int tipo_contingencia { get; set; }
        [DefaultValue("")]
        public string ambiente { get; set; }
        [DefaultValue("")]
        public string numero_control { get; set; }
        [DefaultValue("")]
        public string tipo_dte { get; set; }
        [DefaultValue("")]
        public string establecimiento { get; set; }
        [DefaultValue(0)]
        public int tipo_item_exportacion { get; set; }
        [DefaultValue("")]
        public string recinto_fiscal { get; set; }
        [DefaultValue("")]
        public string regimen { get; set; }
        [DefaultValue("")]
        public string codigo_incoterm { get; set; }
        [DefaultValue("")]
        public string punto_venta { get; set; }
        [DefaultValue(0)]
        public int condicion_pago { get; set; }
        public bool percibir_iva { get; set; }
        /// <summary>
        /// Null until setDocumentosRelacionados or SetDocumentosRelacionados assigns it.
        /// </summary>
        public List<DocumentosRelacionados> documentos_relacionados { get; set; }
        [DefaultValue(0d)]
        public float descuento_no_sujeto { get; set; }
        [DefaultValue(0d)]
        public float descuento_exentas { get; set; }
        [DefaultValue(0d)]
        public float descuento_gravadas { get; set; }
        [DefaultValue(0d)]
        public float porcentaje_descuento { get; set; }
        [DefaultValue(0d)]
        public float renta_retenida { get; set; }
        [DefaultValue(false)]
        public bool retener_iva { get; set; }
        [DefaultValue("")]
        public string numero_pago_electronico { get; set; }
        [DefaultValue("")]
        public string motivo_contingencia { get; set; }
        public DatosReceptor receptor { get; set; }
        public DatosSujetoExcluido sujeto_excluido { get; set; }
        public DatosDonante donante { get; set; }
        public List<OtrosDocumentos> otros_documentos { get; set; }
        public List<Item> items { get; set; }
        public List<Pago> pagos { get; set; }
        public DatosEmisor emisor { get; set; }
        /// <summary>
        /// These explicit interface implementations are auto-properties with their own storage. A
        /// value set through IDatosDocumento is not seen by the public property of the same name,
        /// and the reverse holds too.
        /// </summary>
        IDatosReceptor IDatosDocumento.receptor { get; set; }
        IDatosSujetoExcluido IDatosDocumento.sujeto_excluido { get; set; }
        IDatosDonante IDatosDocumento.donante { get; set; }
        System.Collections.Generic.List<IOtrosDocumentos> IDatosDocumento.otros_documentos { get; set; }
        System.Collections.Generic.List<IPago> IDatosDocumento.pagos { get; set; }
        IDatosEmisor IDatosDocumento.emisor { get; set; }
        System.Array IDatosDocumento.items { get; set; }
        public List<Apendice> apendice { get; set; }
        public DatosVentaTerceros venta_terceros { get; set; }
        public DatosExtension extension { get; set; }
        [DefaultValue("")]
        public string tipo_emisor { get; set; }
        [DefaultValue(0d)]
        public double seguro { get; set; }
        [DefaultValue(0d)]
        public double flete { get; set; }
        [DefaultValue("")]
        public string observaciones { get; set; }
        /// <summary>
        /// Appends one related document per call. Arguments the caller omits arrive as null or 0.
        /// </summary>
        public void setDocumentosRelacionados(
            [Optional] string tipo_documento,
            [Optional] int tipo_generacion,
            [Optional] string numero_documento,
            [Optional] string fecha_emision)
        {
            DocumentosRelacionados documentosRelacionados = new DocumentosRelacionados()
            {
                tipo_documento = tipo_documento,
                tipo_generacion = tipo_generacion,
                numero_documento = numero_documento,
                fecha_emision = fecha_emision
            };
            // Creates the list lazily, so calls made before or after SetDocumentosRelacionados
            // both work. After that setter has run, they add to the builder's shared list.
            if (documentos_relacionados == null)
            {
                documentos_relacionados = new List<DocumentosRelacionados>();
            }
            documentos_relacionados.Add(documentosRelacionados);
        }
        public void SetItems(DatosItem datosItem)
        {
            // A null builder and an empty one both leave items as it was, either null or an
            // earlier list.
            if (datosItem != null && datosItem.GetItems().Count != 0)
            {
                this.items = datosItem.GetItems();
            }
        }
        public void SetPagos(DatosPago pagos)
        {
            // Unlike SetItems, this setter has no null check, so a null builder throws
            // NullReferenceException. The same holds for the three setters below.
            if (pagos.GetPagos().Count != 0)
            {
                this.pagos = pagos.GetPagos();
            }
        }
        public void SetDocumentosRelacionados(DatosDocumentosRelacionados documentosRelacionados)
        {
            // Replaces rather than merges. With two entries added by setDocumentosRelacionados and
            // a builder holding one, the list ends with that one entry. An empty builder keeps the
            // two.
            if (documentosRelacionados.GetDocumentosRelacionados().Count != 0)
            {
                this.documentos_relacionados = documentosRelacionados.GetDocumentosRelacionados();
            }
        }
        public void SetApendices(DatosApendice datosApendice)
        {
            if (datosApendice.GetApendices().Count != 0)
            {
                this.apendice = datosApendice.GetApendices();
            }
        }
        public void SetOtrosDocumentos(DatosOtrosDocumentos otrosDocumentos)
        {
            if (otrosDocumentos.GetOtrosDocumentos().Count != 0)
            {
                this.otros_documentos = otrosDocumentos.GetOtrosDocumentos();
            }
        }
    }
}
