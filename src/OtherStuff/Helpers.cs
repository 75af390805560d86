using Newtonsoft.Json;

namespace ConnectorNetSalvador.OtherStuff
{
    /// <summary>
    /// JSON helpers for requests and responses, and file writers for the CERTIFICACION_SV folders.
    /// </summary>
    public class Helpers : IHelpers
    {
        //Método para deserializar el JSON de la respuesta del servicio.
        public RespuestaCertificación DeserializeResponse(string response)
        {
            // Newtonsoft maps JSON properties to members by name; JSON properties that have no
            // matching member are ignored.
            return JsonConvert.DeserializeObject<RespuestaCertificación>(response);
        }

        public DefinicionInvalidacion DeserializeInvalidacion(string response)
        {
            return JsonConvert.DeserializeObject<DefinicionInvalidacion>(response);
        }

        /// <summary>
        /// Produces the same JSON shape as the request, for logging and saving.
        /// </summary>
        public string SerializeRequest(DefinicionDocumento documento)
        {
            // Because of DefaultValueHandling.Ignore, members equal to their default are left out,
            // so for example condicion_pago 0, psv 0 and false flags never appear in the output.
            return JsonConvert.SerializeObject(documento, Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        DefaultValueHandling = DefaultValueHandling.Ignore
                    });
        }

        /// <summary>
        /// Uses the same settings as SerializeRequest, so null and default members are also omitted
        /// here.
        /// </summary>
        public string SerializeInvalidacion(DefinicionInvalidacion documento)
        {
            return JsonConvert.SerializeObject(documento, Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        DefaultValueHandling = DefaultValueHandling.Ignore
                    });
        }

        /// <summary>
        /// Turns a document type code into a file name prefix; any unlisted code, null included,
        /// gets the fallback name, so saving still proceeds.
        /// </summary>
        internal string GetDocumentType(string tipoDte)
        {
            switch (tipoDte)
            {
                case "01":
                    return "Factura";
                case "03":
                    return "ComprobanteCreditoFiscal";
                case "04":
                    return "NotaRemision";
                case "05":
                    return "NotaCredito";
                case "06":
                    return "NotaDebito";
                case "07":
                    return "ComprobanteRetencion";
                case "08":
                    return "ComprobanteLiquidacion";
                case "09":
                    return "DocumentoContableLiquidacion";
                case "11":
                    return "FacturaExportacion";
                case "14":
                    return "FacturaSujetoExcluido";
                case "15":
                    return "ComprobanteDonacion";
                default:
                    return "Documento_No_Identificado";
            }
        }

        /// <summary>
        /// Método para grabar el documento JSON de la petición del documento generado o invalidado en la ruta específica C:\\
        /// </summary>
        public void SaveGeneratedRequest(string requestJson, string tipoDte = null, string usuarioApi = null, string identificadorTransaccion = null)
        {
            string pathString = @"C:\\CERTIFICACION_SV\\CERTIFICACION\\Peticion\\";
            string tipoDteDocumento = GetDocumentType(tipoDte);
            // A null usuarioApi or identificador becomes an empty string, so tipoDte "01", user
            // "u" and no identifier give Factura_u_.json. Repeated calls with the same values
            // write to the same file.
            string pathFullDocumento = pathString + tipoDteDocumento + "_" + usuarioApi + "_" + identificadorTransaccion + ".json";

            try
            {
                //Confirmacion de existencia de directorio antes de generar documento
                // Determine whether the directory exists.
                if (!(System.IO.Directory.Exists(pathString)))
                {
                    // CreateDirectory also creates any missing parent folders.
                    System.IO.Directory.CreateDirectory(pathString);
                }

                // This text is added only once to the file.
                // Create a file to write an string to it.
                System.IO.StreamWriter file = new System.IO.StreamWriter(pathFullDocumento);
                file.WriteLine(requestJson);
                file.Close();
            }
            catch (System.Exception e)
            {
                // Write failures are printed and not rethrown, so the caller continues as normal.
                System.Console.WriteLine("El documento no fue posible de generar fisicamente\n Error: " + e.ToString());
            }
            finally
            {
                System.Console.WriteLine("Documento generado correctamente en ruta: " + pathFullDocumento);
            }

        }

        /// <summary>
        /// Método para grabar el documento JSON de la respuesta del documento generado o invalidado en la ruta específica C:\\
        /// </summary>
        public void SaveResponse(string response, string tipoDte = null, string usuarioApi = null, string identificadorTransaccion = null)
        {
            string pathString = @"C:\\CERTIFICACION_SV\\CERTIFICACION\\Respuesta\\";
            string tipoDteDocumento = GetDocumentType(tipoDte);
            // The _Respuesta suffix keeps the response apart from the request that has the same
            // prefix.
            string pathFullDocumento = pathString + tipoDteDocumento + "_" + usuarioApi + "_" + identificadorTransaccion + "_Respuesta.json";

            try
            {
                //Confirmacion de existencia de directorio antes de generar documento
                // Determine whether the directory exists.
                if (!(System.IO.Directory.Exists(pathString)))
                {
                    System.IO.Directory.CreateDirectory(pathString);
                }

                // This text is added only once to the file.
                // Create a file to write an string to it.
                System.IO.StreamWriter file = new System.IO.StreamWriter(pathFullDocumento);
                file.WriteLine(response);
                file.Close();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("El documento no fue posible de generar fisicamente\n Error: " + e.ToString());
            }
            finally
            {
                System.Console.WriteLine("Documento generado correctamente en ruta: " + pathFullDocumento);
            }

        }

        public void SaveGeneratedInvalidacion(string response, string identificadorTransaccion = null, string usuarioApi = null)
        {
            string pathString = @"C:\\CERTIFICACION_SV\\INVALIDACION\\Peticion\\";
            // The file name does not use the document type, because invalidation requests all
            // share the Invalidacion prefix.
            string pathFullDocumento = pathString + "Invalidacion" + "_" + usuarioApi + "_" + identificadorTransaccion + ".json";

            try
            {
                //Confirmacion de existencia de directorio antes de generar documento
                // Determine whether the directory exists.
                if (!(System.IO.Directory.Exists(pathString)))
                {
                    System.IO.Directory.CreateDirectory(pathString);
                }

                // This text is added only once to the file.
                // Create a file to write an string to it.
                System.IO.StreamWriter file = new System.IO.StreamWriter(pathFullDocumento);
                file.WriteLine(response);
                file.Close();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("El documento no fue posible de generar fisicamente\n Error: " + e.ToString());
            }
            finally
            {
                System.Console.WriteLine("Respuesta generada correctamente en ruta: " + pathFullDocumento);
            }
        }

        public void SaveResponseInvalidacion(string response, string identificadorTransaccion = null, string usuarioApi = null)
        {
            string pathString = @"C:\\CERTIFICACION_SV\\INVALIDACION\\Respuesta\\";
            // Same naming as the invalidation request, plus the _Respuesta suffix.
            string pathFullDocumento = pathString + "Invalidacion" + "_" + usuarioApi + "_" + identificadorTransaccion + "_Respuesta.json";

            try
            {
                //Confirmacion de existencia de directorio antes de generar documento
                // Determine whether the directory exists.
                if (!(System.IO.Directory.Exists(pathString)))
                {
                    System.IO.Directory.CreateDirectory(pathString);
                }

                // This text is added only once to the file.
                // Create a file to write an string to it.
                System.IO.StreamWriter file = new System.IO.StreamWriter(pathFullDocumento);
                file.WriteLine(response);
                file.Close();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("El documento no fue posible de generar fisicamente\n Error: " + e.ToString());
            }
            finally
            {
                System.Console.WriteLine("Respuesta generada correctamente en ruta: " + pathFullDocumento);
            }
        }

        public string GetErrorResponse(RespuestaCertificación response)
        {
            string errores = string.Empty;
            // When errores is null or not enumerable, the result is an empty string.
            if (response.errores is System.Collections.IEnumerable enumerable)
            {
                foreach (var item in enumerable)
                {
                    // Each error goes on its own line, and the result ends with a newline.
                    errores += item.ToString() + "\n";
                }
            }
            return errores;
        }

    }
}
