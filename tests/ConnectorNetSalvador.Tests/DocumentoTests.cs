/*
 * Builds documents with the library's builder types and checks the JSON that
 * Helpers.SerializeRequest produces for them, with no service involved. One test fills every
 * section of a debit note and inspects the parsed result. The other two check which entries
 * Tributos.setTributo drops, and that empty builders leave the document's existing lists in place.
 */
using ConnectorNetSalvador.OtherStuff;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ConnectorNetSalvador.Tests
{
    public class DocumentoTests
    {
        private readonly Helpers helpers = new Helpers();

        [Fact]
        public void SerializeRequest_GivesTheJsonThatCertificarSends()
        {
            DatosDocumento datosDocumento = new DatosDocumento();
            datosDocumento.tipo_dte = "06";
            datosDocumento.establecimiento = "0001";
            datosDocumento.setDocumentosRelacionados(tipo_documento: "03", tipo_generacion: 2, numero_documento: "053C8B7B-BB52-44BA-8470-5AC82D05245E", fecha_emision: "2022-12-29");

            DatosReceptor datosReceptor = new DatosReceptor();
            datosReceptor.nombre = "Prueba receptor";
            datosReceptor.SetDireccionReceptor("06", "14", "calle 2");
            datosDocumento.receptor = datosReceptor;
            DatosEmisor datosEmisor = new DatosEmisor();
            datosEmisor.nit = "06141106141147";
            datosEmisor.SetDireccionEmisor("06", "14", "Calle del sol 2");
            datosDocumento.emisor = datosEmisor;

            Tributos tributos = new Tributos();
            tributos.setTributo("20", 0);
            DatosItem listadoItems = new DatosItem();
            listadoItems.SetItem(tipo: 1, cantidad: 2, unidad_medida: 59, descripcion: "Prueba item 1", precio_unitario: 100, tributos: tributos.GetTributos());
            datosDocumento.SetItems(listadoItems);
            DatosPago listaPagos = new DatosPago();
            listaPagos.SetPago(codigo: "01", monto_pago: 200);
            datosDocumento.SetPagos(listaPagos);
            DatosOtrosDocumentos otrosDocumentos = new DatosOtrosDocumentos();
            otrosDocumentos.SetOtroDocumento(codigo: 1, descipcion: "Prueba donacion", detalle: "Detalle");
            datosDocumento.SetOtrosDocumentos(otrosDocumentos);
            DatosApendice apendices = new DatosApendice();
            apendices.SetApendice(new Apendice { campo = "vendedor", etiqueta = "Vendedor", valor = "Ana" });
            datosDocumento.SetApendices(apendices);

            JObject json = JObject.Parse(helpers.SerializeRequest(new DefinicionDocumento { documento = datosDocumento }));

            // JObject's indexer gives null only for an absent property; a property written as JSON
            // null comes back as a JValue and fails Assert.Null. These asserts therefore require
            // unset fields to be left out of the JSON entirely.
            Assert.Null(json["documento_firmado"]);
            JObject documento = (JObject)json["documento"];
            Assert.Equal("06", (string)documento["tipo_dte"]);
            Assert.Null(documento["condicion_pago"]);
            Assert.Null(documento["sujeto_excluido"]);
            Assert.Equal(2, (int)documento["documentos_relacionados"][0]["tipo_generacion"]);
            Assert.Equal("calle 2", (string)documento["receptor"]["direccion"]["complemento"]);
            Assert.Equal("Calle del sol 2", (string)documento["emisor"]["direccion"]["complemento"]);
            JObject item = (JObject)documento["items"][0];
            // The item's property names must match in this exact order and number, so any extra
            // key on an item fails the test, even one holding null.
            Assert.Equal(new[] { "tipo", "cantidad", "unidad_medida", "descripcion", "precio_unitario", "tributos" }, item.Properties().Select(p => p.Name));
            // DeepEquals also compares property counts, so the tributo may carry only codigo and
            // monto with these values.
            Assert.True(JToken.DeepEquals(JObject.Parse("{\"codigo\": \"20\", \"monto\": 0.0}"), item["tributos"][0]));
            Assert.Equal(200f, (float)documento["pagos"][0]["monto_pago"]);
            Assert.Equal("Prueba donacion", (string)documento["otros_documentos"][0]["descripcion"]);
            Assert.Equal("Ana", (string)documento["apendice"][0]["valor"]);
        }

        [Fact]
        public void SetTributo_SkipsOnlyAnEmptyCodeWithZeroAmount()
        {
            Tributos tributos = new Tributos();
            // Of the three calls, only this first one is dropped, because it has both an empty
            // code and a zero amount. A zero amount with a code is kept, and so is an empty code
            // with a nonzero amount, in the order they were added.
            tributos.setTributo("", 0);
            tributos.setTributo("20", 0);
            tributos.setTributo("", 5);

            Assert.Equal(new[] { "20", "" }, tributos.GetTributos().ConvertAll(t => t.codigo));
        }

        [Fact]
        public void EmptyBuilders_LeaveTheDocumentListsAsTheyWere()
        {
            DatosDocumento datosDocumento = new DatosDocumento();
            List<Item> items = new List<Item> { new Item() };
            List<Pago> pagos = new List<Pago> { new Pago() };
            datosDocumento.items = items;
            datosDocumento.pagos = pagos;
            datosDocumento.setDocumentosRelacionados(tipo_documento: "03");
            List<DocumentosRelacionados> relacionados = datosDocumento.documentos_relacionados;

            datosDocumento.SetItems(new DatosItem());
            datosDocumento.SetItems(null);
            datosDocumento.SetPagos(new DatosPago());
            datosDocumento.SetDocumentosRelacionados(new DatosDocumentosRelacionados());

            // Assert.Same checks reference identity. The setters must therefore not even swap in
            // an equal new list when given an empty builder or null.
            Assert.Same(items, datosDocumento.items);
            Assert.Same(pagos, datosDocumento.pagos);
            Assert.Same(relacionados, datosDocumento.documentos_relacionados);
        }
    }
}
