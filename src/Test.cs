using ConnectorNetSalvador.OtherStuff;
using System;
using System.Collections.Generic;

namespace ConnectorNetSalvador
{
    /// <summary>
    /// Console sample that builds one request per document type and sends it through
    /// EmisionDocumento; each ejemplo method is self-contained and can be run alone.
    /// </summary>
    class Test
    {
        /// <summary>
        /// Shared by the examples for serializing, saving and reading back requests and responses.
        /// </summary>
        public static Helpers helpers = new Helpers();

        /// <summary>
        /// Credentials must be set before any example runs, because the examples read them through
        /// CredencialesEmisor.
        /// </summary>
        static void Main(string[] args)
        {
            // Se inicia configurando las credenciales del usuario emisor sin esto no podrá funcionar los métodos
            CredencialesEmisor.SetCredenciales("<USUARIO_API>", "<LLAVE_API>");
            // Only this example runs; call a different ejemplo method here to try another document
            // type.
            ejemploNotaDebito();

        }

        /// <summary>
        /// En el ejemplo más básico , el emisor cobra al receptor y emite el documento electrónico correspondiente.
        /// </summary>
        public static void ejemploFactura()
        {
            //////////////////////////////Instanciamos las clases///////////////////////////////////
            DatosDocumento datosDocumento = new DatosDocumento();
            // Each example creates new builder objects, so items, taxes and payments from one
            // document never carry over into another.
            DatosReceptor datosReceptor = new DatosReceptor();
            DatosItem listadoItems = new DatosItem();
            // Tributos collects the taxes for an item; GetTributos hands them to SetItem, so add
            // every tax before SetItem is called.
            Tributos tributos = new Tributos();
            //////////////////////////////Instanciamos las clases///////////////////////////////////


            //////////////////////////////Iniciamos asiganando valores///////////////////////////////

            // Se puede revisar la definicion del metodo para conocer el significado de cada parámetro.
            datosDocumento.tipo_dte = "01"; // Factura
            datosDocumento.establecimiento = "0001";
            datosDocumento.condicion_pago = 1; // 1 = Contado
            datosDocumento.documentos_relacionados = null; // No aplica para factura

            datosReceptor.tipo_documento = "36"; // 36 = NIT
            datosReceptor.numero_documento = "11111111111128"; // NIT válido
            datosReceptor.nombre = "Prueba receptor";
            datosReceptor.correo = "receptor@correo.example";
            datosReceptor.correo_cc = "copia@correo.example;demo@copia.example"; //opcional

            // Tributos del item. 20 = IVA 13% , 31 = IVA 1%, C3 =  Otros Tributos por item. Revisar catálogos.
            // Agregamos dos tributos al mismo ítem
            tributos.setTributo("20", 32.50); // Genera correctamente
            tributos.setTributo("20", 32.50); // Genera con error

            // Cada vez que invoquemos la función a DatosItem creará un ítem en la lista de items que irá en el DTE.
            listadoItems.SetItem(1, 0, 2, 59, null, "Prueba item 1", 100, null, null, 0, 0, tributos.GetTributos());

            // Creamos una lista de items y agregamos el item de ejemplo.
            List<DatosItem> listadoItemsDteIni = new List<DatosItem>();
            // This list is not what is sent; the document takes its items from
            // listadoItems.GetItems() further down.
            listadoItemsDteIni.Add(listadoItems);

            DatosPago listaPagos = new DatosPago();
            // Named arguments here, so the order does not need to match the declaration of
            // SetPago.
            listaPagos.SetPago(monto_pago: 207, plazo: null, codigo: "01", periodo: 0);

            /////////////////////////////////////////////////////////////////////
            // Lista de items de tipo Array compatible con DatosDocumento.
            datosDocumento.items = listadoItems.GetItems();

            // Lista de pagos especiales compatible con DatosDocumento.
            datosDocumento.pagos = listaPagos.GetPagos();
            ///////////////////////////////////////////////////////////////////////

            // Asignamos los datos del receptor que está en la clase DatosReceptor a la clase DatosDocumento. 
            datosDocumento.receptor = datosReceptor;

            // Instanciamos la clase DefinicionDocumento que usaremos para obtener el objeto JSON a enviar.
            DefinicionDocumento definicion = new DefinicionDocumento();

            // Asignamos a la clase de DefinicionDocumento los datos de la clase DatosDocumento que es la que generará el JSON.
            definicion.documento = datosDocumento;

            // Solamente se necesita asignar el DatosDocumento para que se genera el JSON.
            // Tambien se puede asignar la clase DefinicionCuerpoReemplazo con el servicio de reemplazo.

            /////////////////////////////////////////////////////////////////////////
            // Instanciamos la clase EmisionDocumento que se encarga de emitir el documento electrónico
            // la cual contiene el envío a Certificación y Anulación del DTE y el envío a contingencia.

            EmisionDocumento emision = new EmisionDocumento();
            // Se asigna a la variable respuesta el método Certificar que llevará como parámetro la definición del documento.
            string respuesta = emision.Certificar(definicion);


            // Podemos registrar el JSON del documento generado con la librería Helpers
            helpers.SaveGeneratedRequest(helpers.SerializeRequest(definicion), datosDocumento.tipo_dte, CredencialesEmisor.GetUsuarioApi());

            // También podemos guardar la respuesta del servicio en una ruta específica con la librería Helpers.
            helpers.SaveResponse(respuesta, datosDocumento.tipo_dte, CredencialesEmisor.GetUsuarioApi());

            //// Convertimos un JSON a un objeto de C#
            RespuestaCertificación respuestaSv = helpers.DeserializeResponse(respuesta);

            //// Obtenemos un error en específico
            Console.WriteLine(helpers.GetErrorResponse(respuestaSv));
        }

        /// <summary>
        /// Se ejemplifica la emisión de un DTE de Credito Fiscal (CCF), en este caso identificado por el codigo 03.
        /// En el cual, se necesita un receptor con NIT para CCF's.
        /// </summary>
        public static void ejemploCreditoFiscal()
        {
            // Credit voucher setup: unlike the invoice, the receiver here carries nrc, activity
            // code, trade name and address.
            DatosDocumento datosDocumento = new DatosDocumento();
            DatosReceptor datosReceptor = new DatosReceptor();
            DatosItem listadoItems = new DatosItem();
            Tributos tributos = new Tributos();

            //// Se puede revisar la definicion del metodo para conocer el significado de cada parámetro.
            datosDocumento.tipo_dte = "03";
            datosDocumento.establecimiento = "0001";
            datosDocumento.condicion_pago = 1;

            datosReceptor.numero_documento = "11111111111128"; // NIT para CCF's
            datosReceptor.nrc = "2247806";
            datosReceptor.nombre = "Prueba receptor";
            datosReceptor.codigo_actividad = "62020";
            datosReceptor.nombre_comercial = "Prueba receptor";
            datosReceptor.correo = "receptor@correo.example";
            // The arguments are passed positionally as department code, municipality code and
            // address complement, in that order.
            datosReceptor.SetDireccionReceptor("06", "14", "calle 2");

            // Tributos del item. 20= IVA 13%, 31= IVA 1%, C3= Otros Tributos por item. Revisar catálogos.
            tributos.setTributo("20", 32.50);

            // C# lets an unnamed argument follow named ones only if every named argument before it
            // sits in its declared position, so keep this order when editing the call.
            listadoItems.SetItem(
                tipo: 0,
                tipo_donacion: 1,
                cantidad: 2,
                unidad_medida: 59,
                numero_documento: "",
                descripcion: "Prueba item 1",
                precio_unitario: 0,
                tipo_venta: "",
                "",
                descuento: 0,
                psv: 0,
                tributos.GetTributos());

            // Set items after all SetItem calls, so that GetItems includes every item added so
            // far.
            datosDocumento.items = listadoItems.GetItems();

            DatosPago listaPagos = new DatosPago();
            listaPagos.SetPago(monto_pago: 207, plazo: null, codigo: "01", periodo: 0);

            // Payments go onto the document after SetPago, for the same reason as the items.
            datosDocumento.pagos = listaPagos.GetPagos();

            datosDocumento.receptor = datosReceptor;

            DefinicionDocumento definicion = new DefinicionDocumento();
            definicion.documento = datosDocumento;

            EmisionDocumento emision = new EmisionDocumento();
            // Certificar returns the service response as a raw string, which is printed here
            // without being parsed.
            string respuesta = emision.Certificar(definicion);
            Console.WriteLine(respuesta);

        }

        /// <summary>
        /// Ejemplo de una nota de remisión
        /// </summary>
        public static void ejemploNotaRemision()
        {

            // Remittance note: no condicion_pago and no payments are set for this document type.
            DatosDocumento datosDocumento = new DatosDocumento();
            DatosReceptor datosReceptor = new DatosReceptor();
            DatosItem listadoItems = new DatosItem();
            Tributos tributos = new Tributos();

            //// Se puede revisar la definicion del metodo para conocer el significado de cada parámetro.
            datosDocumento.tipo_dte = "04"; // NR
            datosDocumento.establecimiento = "0001";

            datosReceptor.numero_documento = "11111111111128"; // NIT
            datosReceptor.nrc = "2247806";
            datosReceptor.nombre = "Prueba receptor";
            datosReceptor.codigo_actividad = "62020";
            datosReceptor.nombre_comercial = "Prueba receptor";
            datosReceptor.correo = "receptor@correo.example";
            datosReceptor.SetDireccionReceptor("06", "14", "calle 2");

            //// Tributos del item. 20= IVA 13%, 31= IVA 1%, C3= Otros Tributos por item. Revisar catálogos.
            tributos.setTributo("20", 32.50);

            // Same argument order rule as the credit voucher call: the unnamed argument must stay
            // in its declared position.
            listadoItems.SetItem(
                tipo: 0,
                tipo_donacion: 1,
                cantidad: 2,
                unidad_medida: 59,
                numero_documento: "",
                descripcion: "Prueba item 1",
                precio_unitario: 0,
                tipo_venta: null,
                "",
                descuento: 0,
                psv: 0,
                tributos.GetTributos());

            // GetItems is read only after the last SetItem call.
            datosDocumento.items = listadoItems.GetItems();

            datosDocumento.receptor = datosReceptor;

            DefinicionDocumento definicion = new DefinicionDocumento();
            definicion.documento = datosDocumento;

            EmisionDocumento emision = new EmisionDocumento();
            string respuesta = emision.Certificar(definicion);
            Console.WriteLine(respuesta);

        }

        /// <summary>
        /// Ejemplo de Nota de Crédito
        /// </summary>
        public static void ejemploNotaCredito()
        {
            // The credit note references an earlier credit voucher through
            // setDocumentosRelacionados below.
            DatosDocumento datosDocumento = new DatosDocumento();
            DatosReceptor datosReceptor = new DatosReceptor();
            DatosItem listadoItems = new DatosItem();
            Tributos tributos = new Tributos();

            //// Se puede revisar la definicion del metodo para conocer el significado de cada parámetro.
            datosDocumento.tipo_dte = "05"; // NC
            datosDocumento.establecimiento = "0001";
            // The payment condition here differs from the cash sale used for invoices.
            datosDocumento.condicion_pago = 2;

            //Documentos relacionados
            datosDocumento.setDocumentosRelacionados(
                 tipo_documento: "03",
                 tipo_generacion: 2,
                 numero_documento: "053C8B7B-BB52-44BA-8470-5AC82D05245E",
                 fecha_emision: "2022-12-29");

            datosReceptor.numero_documento = "11111111111128";
            datosReceptor.nrc = "2247806";
            datosReceptor.nombre = "Prueba receptor";
            datosReceptor.codigo_actividad = "62020";
            datosReceptor.nombre_comercial = "Prueba receptor";
            datosReceptor.correo = "receptor@correo.example";
            datosReceptor.SetDireccionReceptor("06", "14", "calle 2");

            //Tributos del item. 20= IVA 13%, 31= IVA 1%, C3= Otros Tributos por item. Revisar catálogos.
            tributos.setTributo("20", 32.50);

            // Se puede agregar más items
            listadoItems.SetItem(
                tipo: 1, // Bien = 1, Servicio = 2, Bien y Servicio = 3, Otro = 4
                tipo_donacion: 0,
                cantidad: 2, // cantidad del bien o servicio que se esté facturando
                unidad_medida: 59,  // unidad de medida de la cantidad expresada. Consultar catálogo
            numero_documento: "053C8B7B-BB52-44BA-8470-5AC82D05245E", // Número de documento relacionado en el caso que sea una devolución de producto.
                descripcion: "Prueba item 1", // descripción del bien o servicio que se factura
                precio_unitario: 100, // El precio unitario de bien o servicio que se factura.
                tipo_venta: null,
                "",
                descuento: 0,
                psv: 0, // El psv debe ir en 0 si es una nota de crédito.
                tributos.GetTributos()); // El psv debe ir en 0 si es una nota de crédito.

            // This second call adds another item to the same DatosItem, so the arguments it leaves
            // out use the defaults declared by SetItem.
            listadoItems.SetItem(
                 tipo: 1,
                 tipo_donacion: 0,
                 cantidad: 2,
                 unidad_medida: 59,
                 numero_documento: "053C8B7B-BB52-44BA-8470-5AC82D05245E",
                 descripcion: "Prueba item 2",
                 precio_unitario: 0, // El precio unitario de bien o servicio que se factura.
                 psv: 0); // El psv debe ir en 0 si es una nota de crédito.

            // Both items above are included because GetItems is called after the two SetItem
            // calls.
            datosDocumento.items = listadoItems.GetItems();

            datosDocumento.receptor = datosReceptor;

            DefinicionDocumento definicion = new DefinicionDocumento();
            definicion.documento = datosDocumento;

            EmisionDocumento emision = new EmisionDocumento();
            string respuesta = emision.Certificar(definicion);

            Console.WriteLine(respuesta);
        }

        /// <summary>
        /// Ejemplo de Nota de Débito
        /// </summary>
        public static void ejemploNotaDebito()
        {

            // The debit note follows the same steps as the credit note and also references an
            // earlier credit voucher.
            DatosDocumento datosDocumento = new DatosDocumento();
            DatosReceptor datosReceptor = new DatosReceptor();
            DatosItem listadoItems = new DatosItem();
            Tributos tributos = new Tributos();

            //// Se puede revisar la definicion del metodo para conocer el significado de cada parámetro.
            datosDocumento.tipo_dte = "06"; // ND
            datosDocumento.establecimiento = "0001";
            datosDocumento.condicion_pago = 2;


            //Documentos relacionados
            datosDocumento.documentos_relacionados = new List<DocumentosRelacionados>();
            datosDocumento.setDocumentosRelacionados(
                tipo_documento: "03",
                tipo_generacion: 2,
                numero_documento: "053C8B7B-BB52-44BA-8470-5AC82D05245E",
                fecha_emision: "2022-12-29");


            datosReceptor.numero_documento = "11111111111128";
            datosReceptor.nrc = "2247806";
            datosReceptor.nombre = "Prueba receptor";
            datosReceptor.codigo_actividad = "62020";
            datosReceptor.nombre_comercial = "Prueba receptor";
            datosReceptor.correo = "receptor@correo.example";
            datosReceptor.SetDireccionReceptor("06", "14", "calle 2");

            //Tributos del item.
            tributos.setTributo("20", 0); //IVA 13%

            // Se puede agregar más items
            listadoItems.SetItem(
                tipo: 1, // Bien = 1, Servicio = 2, Bien y Servicio = 3, Otro = 4
                tipo_donacion: 0,
                cantidad: 2, // cantidad del bien o servicio que se esté facturando
                unidad_medida: 59,  // unidad de medida de la cantidad expresada. Consultar catálogo
            numero_documento: "053C8B7B-BB52-44BA-8470-5AC82D05245E", // Número de documento relacionado en el caso que sea una devolución de producto.
                descripcion: "Prueba item 1", // descripción del bien o servicio que se factura
                precio_unitario: 100, // El precio unitario de bien o servicio que se factura.
                tipo_venta: null,
                null,
                descuento: 0,
                psv: 0, // El psv debe ir en 0 si es una nota de crédito.
                tributos.GetTributos()); // El psv debe ir en 0 si es una nota de crédito.



            // Items are taken after the only SetItem call.
            datosDocumento.items = listadoItems.GetItems();

            datosDocumento.receptor = datosReceptor;

            DefinicionDocumento definicion = new DefinicionDocumento();
            definicion.documento = datosDocumento;

            EmisionDocumento emision = new EmisionDocumento();
            string respuesta = emision.Certificar(definicion);

            Console.WriteLine(respuesta);

        }

        /// <summary>
        /// Ejemplo de Factura de Exportación
        /// </summary>
        public static void ejemploFacturaExportacion()
        {
            // The export invoice uses no Tributos object; its item passes null for the taxes.
            DatosDocumento datosDocumento = new DatosDocumento();
            DatosReceptor datosReceptor = new DatosReceptor();
            DatosItem listadoItems = new DatosItem();

            //// Se puede revisar la definicion del metodo para conocer el significado de cada parámetro.
            datosDocumento.tipo_dte = "11"; // FEX
            datosDocumento.establecimiento = "0001";
            // Export-only fields are set here: item type, fiscal precinct, regime and incoterm.
            datosDocumento.tipo_item_exportacion = 1;
            datosDocumento.recinto_fiscal = "73";
            datosDocumento.regimen = "EX-3.3057.058";
            datosDocumento.codigo_incoterm = "12";
            datosDocumento.condicion_pago = 1; // 1 = Contado
            datosDocumento.documentos_relacionados = null; // No aplica para factura de exportación

            datosReceptor.tipo_documento = "03";
            datosReceptor.numero_documento = "11111111111128";
            datosReceptor.nombre = "Prueba receptor";
            datosReceptor.descripcion_actividad = "Venta de muebles";
            datosReceptor.nombre_comercial = "Comercio Receptor Exportacion";
            // The receiver's country code is needed for a foreign receiver.
            datosReceptor.codigo_pais = "9483"; // Requerido según catálogo de países.
            datosReceptor.complemento = "4ta calle ciudad";
            datosReceptor.correo = "receptor@prueba.example";
            datosReceptor.tipo_persona = 1;

            // Asignamos los datos del receptor que está en la clase DatosReceptor a la clase DatosDocumento. 
            datosDocumento.receptor = datosReceptor;

            // Null codes and taxes are left out of the JSON by the serializer settings in Helpers.
            listadoItems.SetItem(
                tipo: 0,
                tipo_donacion: 0,
                cantidad: 1,
                unidad_medida: 59,
                numero_documento: null,
                descripcion: "Item exportacion",
                precio_unitario: 100,
                tipo_venta: null,
                null,
                descuento: 0,
                psv: 0,
                null);

            datosDocumento.items = listadoItems.GetItems();

            DatosPago listaPagos = new DatosPago();
            // A nonzero periodo and a referencia are sent with this payment, unlike the other
            // examples.
            listaPagos.SetPago(monto_pago: 100, plazo: null, codigo: "01", periodo: 20, referencia: "01");
            datosDocumento.pagos = listaPagos.GetPagos();

            // Instanciamos la clase DefinicionDocumento que usaremos para obtener el objeto JSON a enviar.
            DefinicionDocumento definicion = new DefinicionDocumento();

            // Asignamos a la clase de DefinicionDocumento los datos de la clase DatosDocumento que es la que generará el JSON.
            definicion.documento = datosDocumento;

            EmisionDocumento emision = new EmisionDocumento();
            string respuesta = emision.Certificar(definicion);
            Console.WriteLine(respuesta);

        }

        /// <summary>
        /// Ejemplo de Factura de Sujeto Excluido
        /// </summary>
        public static void ejemploFacturaSujetoExcluido()
        {
            // The excluded subject replaces the receiver for this document type and is assigned to
            // sujeto_excluido, not receptor.
            DatosDocumento datosDocumento = new DatosDocumento();
            DatosSujetoExcluido datosSujExcluido = new DatosSujetoExcluido();
            DatosItem listadoItems = new DatosItem();


            //// Se puede revisar la definicion del metodo para conocer el significado de cada parámetro.
            datosDocumento.tipo_dte = "14"; // FSE
            datosDocumento.establecimiento = "0001";
            datosDocumento.condicion_pago = 1;

            datosSujExcluido.tipo_documento = "03";
            datosSujExcluido.numero_documento = "111111111111";
            datosSujExcluido.nombre = "Prueba sujeto excluido";
            datosSujExcluido.codigo_actividad = "62020";
            // Address arguments are department code, municipality code and address complement, as
            // in SetDireccionReceptor.
            datosSujExcluido.SetDireccion("06", "14", "calle 2");
            datosSujExcluido.correo = "receptor@prueba.example";

            datosDocumento.sujeto_excluido = datosSujExcluido;


            listadoItems.SetItem(
                tipo: 1,
                tipo_donacion: 0,
                cantidad: 2,
                unidad_medida: 59,
                numero_documento: null,
                descripcion: "Prueba item 1",
                precio_unitario: 100,
                tipo_venta: null,
                null,
                descuento: 0,
                psv: 0,
                null);

            datosDocumento.items = listadoItems.GetItems();

            DatosPago listaPagos = new DatosPago();
            // The payment amount of 200 matches quantity 2 times a unit price of 100 in the item
            // below.
            listaPagos.SetPago(monto_pago: 200, plazo: null, codigo: "01", periodo: 0);
            datosDocumento.pagos = listaPagos.GetPagos();

            DefinicionDocumento definicion = new DefinicionDocumento();
            definicion.documento = datosDocumento;

            EmisionDocumento emision = new EmisionDocumento();
            string respuesta = emision.Certificar(definicion);

            Console.WriteLine(respuesta);

        }

        /// <summary>
        /// Donation receipt: a donor replaces the receiver, and associated documents are attached
        /// through DatosOtrosDocumentos.
        /// </summary>
        public static void ejemploComprobanteDonacion()
        {
            DatosDocumento datosDocumento = new DatosDocumento();
            DatosDonante datosDonante = new DatosDonante();
            DatosItem listadoItems = new DatosItem();
            DatosOtrosDocumentos listadoOtrosDocumentos = new DatosOtrosDocumentos();

            datosDocumento.tipo_dte = "15"; // CD
            datosDocumento.establecimiento = "0001";

            datosDonante.tipo_documento = "13";
            datosDonante.numero_documento = "11111111111128";
            datosDonante.nombre = "Prueba donante";
            datosDonante.domicilio_fiscal = 2; // 1 = Salvador, 2 = Extranjero
            datosDonante.codigo_pais = "9300";
            // For a foreign donor, place names are passed instead of codes and the complement is
            // null.
            datosDonante.SetDireccionDonante("Guatemala", "Guatemala",null);

            datosDocumento.donante = datosDonante;

            // Only some arguments are named; the rest take their declared defaults.
            listadoItems.SetItem(
                tipo: 0,
                tipo_donacion: 1,
                cantidad: 0,
                unidad_medida: 0,
                descripcion: "Donacion en efectivo",
                precio_unitario: 200);
            datosDocumento.items = listadoItems.GetItems();

            listadoOtrosDocumentos.SetOtroDocumento(
                    codigo: 1,
                    descipcion: "Prueba donacion",
                    detalle: "Prueba donacion");
            // Other documents are collected after SetOtroDocumento, the same way items are.
            datosDocumento.otros_documentos = listadoOtrosDocumentos.GetOtrosDocumentos();

            DatosPago datosPago = new DatosPago();
            // These arguments are positional, so they must follow the declaration order of
            // SetPago, which is not the order of the named calls above.
            datosPago.SetPago("01", 0, null, null, 0, null, 200);
            datosDocumento.pagos = datosPago.GetPagos();

            DefinicionDocumento definicion = new DefinicionDocumento();
            definicion.documento = datosDocumento;

            EmisionDocumento emision = new EmisionDocumento();
            string respuesta = emision.Certificar(definicion);

            Console.WriteLine(respuesta);
        }

        /// <summary>
        /// Contingency example: the document data is sent together with an already signed document
        /// in documento_firmado.
        /// </summary>
        public static void ejemploContingencia()
        {
            DatosDocumento datosDocumento = new DatosDocumento();
            DatosReceptor datosReceptor = new DatosReceptor();
            DatosItem listadoItems = new DatosItem();

            // Enviar en el campo tipoContingencia
            datosDocumento.tipo_contingencia = 1; // Contingencia = 3, Mantenimiento Sistema = 5, Falla Energia = 1, Falla Internet = 2, Falla Serv. Proveedor = 4
                                                  // Enviar tipoContingencia en la firma del JWS
            datosDocumento.ambiente = "00";
            //// Se puede revisar la definicion del metodo para conocer el significado de cada parámetro.
            datosDocumento.tipo_dte = "01"; // Factura, el mismo tipoDte del documento firmado
            datosDocumento.establecimiento = "0001";
            datosDocumento.condicion_pago = 1;
            datosDocumento.documentos_relacionados = null;

            datosReceptor.tipo_documento = "36";
            datosReceptor.numero_documento = "11111111111128";
            datosReceptor.nombre = "Prueba receptor";
            datosReceptor.correo = "receptor@correo.example";

            datosDocumento.receptor = datosReceptor;

            listadoItems.SetItem(
                tipo: 1,
                tipo_donacion: 0,
                cantidad: 2,
                unidad_medida: 59,
                numero_documento: null,
                descripcion: "Prueba item 1",
                precio_unitario: 100,
                tipo_venta: null,
                null,
                descuento: 0,
                psv: 0,
                null);

            datosDocumento.items = listadoItems.GetItems();

            DatosPago listaPagos = new DatosPago();
            listaPagos.SetPago(monto_pago: 200, plazo: null, codigo: "01", periodo: 0);
            datosDocumento.pagos = listaPagos.GetPagos();

            //// Se necesita el objeto DatosEmisor para el evento de contingencia
            DatosEmisor datosEmisor = new DatosEmisor();
            datosEmisor.nit = "06141106141147";
            datosEmisor.nrc = "2642482";
            datosEmisor.nombre = "BRIVINEX DEMO";
            datosEmisor.nombre_comercial = "BRIVINEX, SOCIEDAD ANONIMA DE CAPITAL VARIABLE";
            datosEmisor.tipo_establecimiento = "02";
            datosEmisor.codigo_establecimiento_mh = "0001";
            datosEmisor.codigo_actividad = "62020";
            datosEmisor.SetDireccionEmisor("06", "14", "Calle del sol 2");
            datosEmisor.correo = "receptor@correo.example";
            datosEmisor.telefono = "70000000";

            datosDocumento.emisor = datosEmisor;

            DefinicionDocumento definicion = new DefinicionDocumento();
            definicion.documento = datosDocumento;
            // The signed value is a compact JWS, which is three dot-separated base64url parts,
            // passed as a single string.
            definicion.documento_firmado = "eyJ0eXAiOiJKV1QiLCJhbGciOiJSUzUxMiJ9.eyJleHRlbnNpb24iOnsiZG9jdUVudHJlZ2EiOm51bGwsInBsYWNhVmVoaWN1bG8iOm51bGwsIm9ic2VydmFjaW9uZXMiOm51bGwsIm5vbWJSZWNpYmUiOm51bGwsIm5vbWJFbnRyZWdhIjpudWxsLCJkb2N1UmVjaWJlIjpudWxsfSwicmVjZXB0b3IiOnsiZGVzY0FjdGl2aWRhZCI6bnVsbCwidGlwb0RvY3VtZW50byI6IjM2IiwibnVtRG9jdW1lbnRvIjoiMTExMTExMTExMTExMjgiLCJjb2RBY3RpdmlkYWQiOm51bGwsImNvcnJlbyI6InNzYWpjaGVAaW5maWxlLmNvbS5ndCIsImRpcmVjY2lvbiI6bnVsbCwidGVsZWZvbm8iOm51bGwsIm5vbWJyZSI6IlBydWViYSBSZWNlcHRvciIsIm5yYyI6bnVsbH0sImlkZW50aWZpY2FjaW9uIjp7ImNvZGlnb0dlbmVyYWNpb24iOiJCRkQ2QzYwNi0xQUU2LTQ5OTktOUZERC1CNDM2NDQyOUQwOTEiLCJ0aXBvQ29udGluZ2VuY2lhIjoxLCJudW1lcm9Db250cm9sIjoiRFRFLTAxLTAwMDAwMDAxLTAwMDAwMTY3MjkzOTk2NCIsInRpcG9PcGVyYWNpb24iOjIsImFtYmllbnRlIjoiMDAiLCJmZWNFbWkiOiIyMDIzLTAxLTA1IiwidGlwb01vZGVsbyI6MiwidGlwb0R0ZSI6IjAxIiwidmVyc2lvbiI6MSwidGlwb01vbmVkYSI6IlVTRCIsIm1vdGl2b0NvbnRpbiI6bnVsbCwiaG9yRW1pIjoiMTE6MzI6NDQifSwicmVzdW1lbiI6eyJ0b3RhbE5vU3VqIjowLjAsImRlc2N1Tm9TdWoiOjAuMCwidG90YWxJdmEiOjIzLjAxLCJ0b3RhbExldHJhcyI6ImRvc2NpZW50b3MgZMOzbGFyZXMiLCJpdmFSZXRlMSI6MC4wLCJzdWJUb3RhbFZlbnRhcyI6MjAwLjAsInN1YlRvdGFsIjoyMDAuMCwicmV0ZVJlbnRhIjowLjAsInRyaWJ1dG9zIjpbXSwicGFnb3MiOlt7ImNvZGlnbyI6IjAxIiwicGVyaW9kbyI6bnVsbCwicGxhem8iOm51bGwsIm1vbnRvUGFnbyI6MjAwLjAsInJlZmVyZW5jaWEiOm51bGx9XSwiZGVzY3VFeGVudGEiOjAuMCwidG90YWxEZXNjdSI6MC4wLCJudW1QYWdvRWxlY3Ryb25pY28iOm51bGwsImRlc2N1R3JhdmFkYSI6MC4wLCJwb3JjZW50YWplRGVzY3VlbnRvIjowLjAsInRvdGFsR3JhdmFkYSI6MjAwLjAsIm1vbnRvVG90YWxPcGVyYWNpb24iOjIwMC4wLCJ0b3RhbE5vR3JhdmFkbyI6MC4wLCJzYWxkb0Zhdm9yIjowLjAsInRvdGFsRXhlbnRhIjowLjAsInRvdGFsUGFnYXIiOjIwMC4wLCJjb25kaWNpb25PcGVyYWNpb24iOjF9LCJjdWVycG9Eb2N1bWVudG8iOlt7ImRlc2NyaXBjaW9uIjoiUHJ1ZWJhIGl0ZW0gMSIsIm1vbnRvRGVzY3UiOjAuMCwidmVudGFHcmF2YWRhIjoyMDAuMCwiY29kaWdvIjpudWxsLCJpdmFJdGVtIjoyMy4wMSwidmVudGFOb1N1aiI6MC4wLCJ2ZW50YUV4ZW50YSI6MC4wLCJ0cmlidXRvcyI6bnVsbCwibnVtSXRlbSI6MSwibm9HcmF2YWRvIjowLjAsInBzdiI6MC4wLCJ0aXBvSXRlbSI6MSwiY29kVHJpYnV0byI6bnVsbCwidW5pTWVkaWRhIjo1OSwibnVtZXJvRG9jdW1lbnRvIjpudWxsLCJjYW50aWRhZCI6MiwicHJlY2lvVW5pIjoxMDAuMH1dLCJvdHJvc0RvY3VtZW50b3MiOm51bGwsInZlbnRhVGVyY2VybyI6bnVsbCwiYXBlbmRpY2UiOm51bGwsImRvY3VtZW50b1JlbGFjaW9uYWRvIjpudWxsLCJlbWlzb3IiOnsiZGVzY0FjdGl2aWRhZCI6IkNvbnN1bHRvcsOtYXMgeSBnZXN0acOzbiBkZSBzZXJ2aWNpb3MgaW5mb3Jtw6F0aWNvcyIsInRpcG9Fc3RhYmxlY2ltaWVudG8iOiIwMiIsImRpcmVjY2lvbiI6eyJjb21wbGVtZW50byI6ImNhbGxlIGRlbCBzb2wgMiIsIm11bmljaXBpbyI6IjE0IiwiZGVwYXJ0YW1lbnRvIjoiMDYifSwiY29kRXN0YWJsZSI6IjAwMDEiLCJjb2RQdW50b1ZlbnRhIjpudWxsLCJub21icmUiOiJJTkZJTEUgREVNTyIsImNvZEFjdGl2aWRhZCI6IjYyMDIwIiwiY29kRXN0YWJsZU1IIjoiMDAwMSIsImNvcnJlbyI6InNzYWpjaGVAaW5maWxlLmNvbS5ndCIsIm5pdCI6IjA2MTQxMTA2MTQxMTQ3Iiwibm9tYnJlQ29tZXJjaWFsIjoiSU5GSUxFLCBTT0NJRURBRCBBTk9OSU1BIERFIENBUElUQUwgVkFSSUFCTEUiLCJ0ZWxlZm9ubyI6IjUxMzU4Mzc5IiwibnJjIjoiMjY0MjQ4MiIsImNvZFB1bnRvVmVudGFNSCI6bnVsbH19.Wu8lRvyfVnCx3M3Jy78nUsAhx3km-IK2hS2McxvryrekY27MAdnKZHfNX_hT0UH4Jm7LDFOflV8k1Z3hQdtcEeSjDb8wDTW2w5stokUV_f9Ojq3R5CwYRZt490rkEdrRQtHz7nm7xyJ3E-tc3i0aC5wS60LWPHnPnj9sG49VyLIPRG-Qp_f4CATzGeffj5EKQQ8rppMYVmdrOc4DwY6einkrqKDZ2xfRusYCog7xiHHgL2CQlxQXVllWorz-zIaHzhkbr938EbA1F6projySpYJPxTGYWez0rzZjP84-HBUyVi37AY16VuQtbcspj4BuHNfUD0Y5YeyybX-jTl0WOg";

            EmisionDocumento emision = new EmisionDocumento();
            string respuesta = emision.Certificar(definicion);

            Console.WriteLine(respuesta);
        }

        /// <summary>
        /// Invalidation is sent with Invalidar and a DefinicionInvalidacion, not with Certificar.
        /// </summary>
        public static void ejemploInvalidacion()
        {
            DatosInvalidacion datosInvalidacion = new DatosInvalidacion();
            DatosResponsable datosResponsable = new DatosResponsable();
            DatosSolicitante datosSolicitante = new DatosSolicitante();

            //// Se puede revisar la definicion del metodo para conocer el significado de cada parámetro.
            datosInvalidacion.establecimiento = "0001";
            // The uuid identifies the document that is to be invalidated.
            datosInvalidacion.uuid = "0E80D1A7-AD84-4666-A417-839AF1490BBF";
            datosInvalidacion.tipo_anulacion = 2; // 1 = Error de receptor, 2 = Rescindir de la operación, 3 = Otro
            datosInvalidacion.motivo = "Prueba anulacion";

            datosResponsable.nombre = "Prueba responsable";
            datosResponsable.tipo_documento = "13";
            datosResponsable.numero_documento = "111111111";

            //Asignamos el DatosResponsable a la declaracion del objeto de DatosInvalidacion
            datosInvalidacion.responsable = datosResponsable;

            datosSolicitante.nombre = "Prueba solicitante";
            datosSolicitante.tipo_documento = "13";
            datosSolicitante.numero_documento = "111111111";
            datosSolicitante.correo = "receptor@correo.example";

            datosInvalidacion.solicitante = datosSolicitante;

            DefinicionInvalidacion definicionInvalidacion = new DefinicionInvalidacion();
            definicionInvalidacion.invalidacion = datosInvalidacion;

            EmisionDocumento emision = new EmisionDocumento();
            string respuesta = emision.Invalidar(definicionInvalidacion);
            Console.WriteLine(respuesta);
        }
    }
}
