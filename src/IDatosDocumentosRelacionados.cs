/*
 * Contract that takes DocumentosRelacionados values one at a time and returns them as a List.
 */
using System.Collections.Generic;

namespace ConnectorNetSalvador
{
    public interface IDatosDocumentosRelacionados
    {
        void SetDocumentoRelacionado(DocumentosRelacionados documentosRelacionados);
        List<DocumentosRelacionados> GetDocumentosRelacionados();
    }
}
