/*
 * Checks Helpers without the service: reading replies and invalidations from JSON, turning error
 * lists into text, the file names the save methods use, and the names given to document type
 * codes. It also checks that CredencialesEmisor keeps the first credentials it receives.
 */
using ConnectorNetSalvador.OtherStuff;
using System.IO;
using Xunit;

namespace ConnectorNetSalvador.Tests
{
    public class HelpersTests
    {
        private readonly Helpers helpers = new Helpers();

        [Fact]
        public void DeserializeResponse_ReadsAnOkReply_AndInvalidacionRoundTrips()
        {
            RespuestaCertificación respuesta = helpers.DeserializeResponse(
                "{\"ok\": true, \"mensaje\": \"Documento certificado\", \"respuesta\": {\"numeroControl\": \"DTE-06-00000001-000000000000001\"}, \"respuesta_dgi\": {\"version\": 3, \"estado\": \"PROCESADO\"}}");

            Assert.True(respuesta.ok);
            Assert.Equal("DTE-06-00000001-000000000000001", respuesta.respuesta.numeroControl);
            Assert.Equal(3, respuesta.respuesta_dgi.version);
            IRespuestaCertificación leidaPorInterfaz = respuesta;
            Assert.Equal("DTE-06-00000001-000000000000001", leidaPorInterfaz.respuesta.numeroControl);
            Assert.Equal("PROCESADO", leidaPorInterfaz.respuesta_dgi.estado);
            // When the reply has no errores, GetErrorResponse gives an empty string rather than
            // null.
            Assert.Equal("", helpers.GetErrorResponse(respuesta));

            DefinicionInvalidacion definicion = new DefinicionInvalidacion();
            definicion.invalidacion = new DatosInvalidacion { uuid = "0E80D1A7-AD84-4666-A417-839AF1490BBF", tipo_anulacion = 2, responsable = new DatosResponsable { nombre = "Prueba responsable" } };
            DefinicionInvalidacion leida = helpers.DeserializeInvalidacion(helpers.SerializeInvalidacion(definicion));

            Assert.Equal(2, leida.invalidacion.tipo_anulacion);
            Assert.Equal("Prueba responsable", leida.invalidacion.responsable.nombre);
            // A solicitante that was never set stays null after the round trip instead of coming
            // back as an empty object.
            Assert.Null(leida.invalidacion.solicitante);
        }

        [Fact]
        public void GetErrorResponse_PutsEachErrorOnItsOwnLine()
        {
            RespuestaCertificación conErrores = helpers.DeserializeResponse("{\"ok\": false, \"errores\": [\"Falta items\", \"Falta receptor\"]}");
            RespuestaCertificación sinErrores = helpers.DeserializeResponse("{\"ok\": false, \"errores\": null}");

            // Each error is followed by "\n", including the last one, and a null errores list
            // gives "".
            Assert.Equal("Falta items\nFalta receptor\n", helpers.GetErrorResponse(conErrores));
            Assert.Equal("", helpers.GetErrorResponse(sinErrores));
        }

        [Fact]
        public void SaveMethods_WriteRequestsAndRepliesUnderTheDocumentTypeName()
        {
            helpers.SaveGeneratedRequest("{\"peticion\": 1}", "03", "usuarioGuardar", "tx-7");
            helpers.SaveResponse("{\"respuesta\": 1}", "03", "usuarioGuardar", "tx-7");
            // The invalidation savers take the identificador before the usuario, yet the file name
            // still puts the usuario first.
            helpers.SaveGeneratedInvalidacion("{\"invalidacion\": 1}", "inv-7", "usuarioGuardar");
            helpers.SaveResponseInvalidacion("{\"respuesta\": 2}", "inv-7", "usuarioGuardar");

            // Code "03" names these files ComprobanteCreditoFiscal. Trim allows the written files
            // to carry whitespace around the JSON.
            Assert.Equal("{\"peticion\": 1}", File.ReadAllText(@"C:\\CERTIFICACION_SV\\CERTIFICACION\\Peticion\\ComprobanteCreditoFiscal_usuarioGuardar_tx-7.json").Trim());
            Assert.Equal("{\"respuesta\": 1}", File.ReadAllText(@"C:\\CERTIFICACION_SV\\CERTIFICACION\\Respuesta\\ComprobanteCreditoFiscal_usuarioGuardar_tx-7_Respuesta.json").Trim());
            Assert.Equal("{\"invalidacion\": 1}", File.ReadAllText(@"C:\\CERTIFICACION_SV\\INVALIDACION\\Peticion\\Invalidacion_usuarioGuardar_inv-7.json").Trim());
            Assert.Equal("{\"respuesta\": 2}", File.ReadAllText(@"C:\\CERTIFICACION_SV\\INVALIDACION\\Respuesta\\Invalidacion_usuarioGuardar_inv-7_Respuesta.json").Trim());
        }

        [Fact]
        public void GetDocumentType_NamesAnUnknownCodeDocumentoNoIdentificado()
        {
            Assert.Equal("NotaDebito", helpers.GetDocumentType("06"));
            Assert.Equal("Documento_No_Identificado", helpers.GetDocumentType("99"));
            // An unknown code and null fall back to the same name.
            Assert.Equal("Documento_No_Identificado", helpers.GetDocumentType(null));
        }

        [Fact]
        public void SetCredenciales_KeepsTheFirstValuesForTheProcess()
        {
            CredencialesEmisor.SetCredenciales("<USUARIO_API>", "<LLAVE_API>");
            CredencialesEmisor.SetCredenciales("otro", "otra");

            // ServicioFixture passes these same first values, so the assertion holds whichever of
            // the two calls first in the process. The second pair here is ignored.
            Assert.Equal("<USUARIO_API>", CredencialesEmisor.GetUsuarioApi());
            Assert.Equal("<LLAVE_API>", CredencialesEmisor.GetLlaveApi());
        }
    }
}
