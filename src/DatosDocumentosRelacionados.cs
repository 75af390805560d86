/*
 * DocumentosRelacionados describes one related document. DatosDocumentosRelacionados collects them
 * in call order for DatosDocumento.SetDocumentosRelacionados.
 */
using System.Collections.Generic;
using System.ComponentModel;


namespace ConnectorNetSalvador
{
    public class DocumentosRelacionados : IDocumentosRelacionados
    {
        [DefaultValue("")]
        public string tipo_documento { get; set; }
        [DefaultValue(0)]
        public int tipo_generacion { get; set; }
        [DefaultValue("")]
        public string numero_documento { get; set; }
        [DefaultValue("")]
        public string fecha_emision { get; set; }
    }
    public class DatosDocumentosRelacionados : IDatosDocumentosRelacionados
    {
        /// <summary>
        /// The field is public, so callers can also edit or replace the list directly. The getter
        /// returns this same list, not a copy, and SetDocumentoRelacionado adds null entries as
        /// given.
        /// </summary>
        public List<DocumentosRelacionados> documentosRelacionados = new List<DocumentosRelacionados>();
        public List<DocumentosRelacionados> GetDocumentosRelacionados()
        {
            return this.documentosRelacionados;
        }
        public void SetDocumentoRelacionado(DocumentosRelacionados documentosRelacionados)
        {
            this.documentosRelacionados.Add(documentosRelacionados);
        }
    }
}
