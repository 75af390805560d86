/*
 * Wraps a DatosDocumento together with a signed-document string. SetDocument fills only the public
 * property; the explicit IDefinicionDocumento.documento has separate storage and stays null.
 */
namespace ConnectorNetSalvador
{
    public class DefinicionDocumento : IDefinicionDocumento
    {
        public DatosDocumento documento { get; set; }
        public string documento_firmado { get; set; }
        IDatosDocumento IDefinicionDocumento.documento { get; set;}
        public void SetDocument(DatosDocumento documento)
        {
            this.documento = documento;
        }
    }
}
