/*
 * Drives EmisionDocumento against the certification service that ServicioFixture starts for the
 * Servicio collection, so the stub's Servicio class computes each reply checked here. The tests
 * cover the default and per-call overloads of Certificar and Invalidar, the files the per-call
 * overloads save, error replies, the identificador header and a URL with nothing listening.
 */
using ConnectorNetSalvador.OtherStuff;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace ConnectorNetSalvador.Tests
{
    [Collection("Servicio")]
    public class EmisionTests
    {
        private readonly Helpers helpers = new Helpers();

        /// <summary>
        /// A debit note ("06") that holds what the service requires for that type: an
        /// establecimiento, a receptor, at least one item and a non-empty documentos_relacionados
        /// list.
        /// </summary>
        private static DatosDocumento NotaDebito()
        {
            DatosDocumento datosDocumento = new DatosDocumento();
            datosDocumento.tipo_dte = "06";
            datosDocumento.establecimiento = "0001";
            datosDocumento.setDocumentosRelacionados(tipo_documento: "03", tipo_generacion: 2, numero_documento: "053C8B7B-BB52-44BA-8470-5AC82D05245E", fecha_emision: "2022-12-29");
            datosDocumento.receptor = new DatosReceptor { nombre = "Prueba receptor" };
            DatosItem listadoItems = new DatosItem();
            listadoItems.SetItem(tipo: 1, cantidad: 2, unidad_medida: 59, descripcion: "Prueba item 1", precio_unitario: 100);
            datosDocumento.SetItems(listadoItems);
            return datosDocumento;
        }

        /// <summary>
        /// Fills every field that the service's Invalidar checks: uuid, tipo_anulacion between 1
        /// and 3, motivo, and both nombre and numero_documento for responsable and solicitante.
        /// </summary>
        private static DefinicionInvalidacion Invalidacion()
        {
            DatosInvalidacion datosInvalidacion = new DatosInvalidacion();
            datosInvalidacion.establecimiento = "0001";
            datosInvalidacion.uuid = "0E80D1A7-AD84-4666-A417-839AF1490BBF";
            datosInvalidacion.tipo_anulacion = 2;
            datosInvalidacion.motivo = "Prueba anulacion";
            datosInvalidacion.responsable = new DatosResponsable { nombre = "Prueba responsable", numero_documento = "111111111" };
            datosInvalidacion.solicitante = new DatosSolicitante { nombre = "Prueba solicitante", numero_documento = "111111111" };
            return new DefinicionInvalidacion { invalidacion = datosInvalidacion };
        }

        [Fact]
        public void Certificar_SendsTheDocumentWithTheIssuerCredentials()
        {
            EmisionDocumento emision = new EmisionDocumento();
            emision.SetIdentificadorDocumento("tx-j2");

            RespuestaCertificación respuesta = helpers.DeserializeResponse(emision.Certificar(new DefinicionDocumento { documento = NotaDebito() }));

            Assert.True(respuesta.ok);
            // The service pads establecimiento "0001" to eight digits, giving "00000001". The
            // sequence part is not checked because the per-type counter lasts as long as the
            // service, and other tests also certify type 06.
            Assert.StartsWith("DTE-06-00000001-", respuesta.respuesta.numeroControl);
            // The service copies the request's identificador header into the reply, so this shows
            // that the value set above reached the header.
            Assert.Equal("tx-j2", respuesta.respuesta.identificador);
            Assert.Equal(respuesta.respuesta.codigoGeneracion, respuesta.respuesta_dgi.codigoGeneracion);
        }

        [Fact]
        public void Invalidar_CancelsTheDocument()
        {
            RespuestaCertificación respuesta = helpers.DeserializeResponse(new EmisionDocumento().Invalidar(Invalidacion()));

            Assert.True(respuesta.ok);
            // For an invalidation, the service's reply carries the sent uuid as codigoGeneracion.
            Assert.Equal("0E80D1A7-AD84-4666-A417-839AF1490BBF", respuesta.respuesta.codigoGeneracion);
        }

        [Fact]
        public void Certificar_WithPerCallCredentials_SavesRequestAndReply()
        {
            string salida = null;
            string consola = SampleTests.Capturar(() => salida = new EmisionDocumento().Certificar(NotaDebito(), "usuarioJ4", "llaveJ4", "tx-j4"));
            RespuestaCertificación respuesta = helpers.DeserializeResponse(salida);

            Assert.True(respuesta.ok);
            Assert.Contains("-->Identificador de documento: tx-j4\n", consola);
            Assert.Equal("tx-j4", respuesta.respuesta.identificador);
            // The file names join the type name for "06", the per-call usuario and the
            // identificador. The saved reply is compared after TrimEnd, so it may differ from the
            // returned string only in trailing whitespace.
            Assert.Contains("\"tipo_dte\": \"06\"", File.ReadAllText(@"C:\\CERTIFICACION_SV\\CERTIFICACION\\Peticion\\NotaDebito_usuarioJ4_tx-j4.json"));
            Assert.Equal(salida, File.ReadAllText(@"C:\\CERTIFICACION_SV\\CERTIFICACION\\Respuesta\\NotaDebito_usuarioJ4_tx-j4_Respuesta.json").TrimEnd());
        }

        [Fact]
        public void Invalidar_WithPerCallCredentials_SavesRequestAndReply()
        {
            EmisionDocumento emision = new EmisionDocumento();
            emision.SetIdentificadorDocumento("inv-j5");

            string salida = emision.Invalidar(Invalidacion(), "usuarioJ5", "llaveJ5");

            Assert.True(helpers.DeserializeResponse(salida).ok);
            // The identificador in this file name comes from SetIdentificadorDocumento, even
            // though the credentials are passed per call.
            Assert.Contains("\"motivo\": \"Prueba anulacion\"", File.ReadAllText(@"C:\\CERTIFICACION_SV\\INVALIDACION\\Peticion\\Invalidacion_usuarioJ5_inv-j5.json"));
            Assert.Equal(salida, File.ReadAllText(@"C:\\CERTIFICACION_SV\\INVALIDACION\\Respuesta\\Invalidacion_usuarioJ5_inv-j5_Respuesta.json").TrimEnd());
        }

        [Fact]
        public void Certificar_ReturnsAnErrorReplyAsReceived()
        {
            DatosDocumento datosDocumento = new DatosDocumento { tipo_dte = "01", establecimiento = "0001" };

            string salida = new EmisionDocumento().Certificar(new DefinicionDocumento { documento = datosDocumento });

            // The service writes its reply with Formatting.None, so this compact prefix shows the
            // reply is returned as received rather than reformatted.
            Assert.StartsWith("{\"ok\":false,", salida);
            // Type "01" needs items and a receptor but no related documents. The service checks
            // items before the receptor, which fixes the order of the two lines.
            Assert.Equal("Falta items\nFalta receptor\n", helpers.GetErrorResponse(helpers.DeserializeResponse(salida)));
        }

        [Fact]
        public void Certificar_WithAnEmptyIdentificador_SendsNoIdentificadorHeader()
        {
            RespuestaCertificación respuesta = helpers.DeserializeResponse(new EmisionDocumento().Certificar(NotaDebito(), "usuarioJ4", "llaveJ4", ""));

            Assert.True(respuesta.ok);
            // The service copies the header value as it is, so an empty header would come back as
            // "". An absent header gives JSON null, so a null here means no header was sent.
            Assert.Null(respuesta.respuesta.identificador);
        }

        [Fact]
        public void Certificar_WithNothingListening_ReturnsEmpty()
        {
            // Binding to port 0 lets the operating system pick a free port, and stopping the
            // listener leaves nothing listening there, so the request cannot connect.
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            EmisionDocumento emision = new EmisionDocumento();
            emision.setUrlCertificacion("http://127.0.0.1:" + puerto + "/certificacion");

            Assert.Equal("", emision.Certificar(new DefinicionDocumento { documento = NotaDebito() }));
        }
    }
}
