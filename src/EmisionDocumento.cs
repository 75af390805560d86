/*
 * Sends documents and invalidations as indented JSON POST requests to a remote service and returns
 * the reply as text. There are two overloads of each operation. The first pair takes the URL from
 * the settable fields, or from application settings when a field is empty, and takes credentials
 * from CredencialesEmisor. The second pair takes credentials as arguments, reads the URL from a
 * config file at a fixed path on every call, and saves the request and reply through helpers. Call
 * SetIdentificadorDocumento before sending, because its value goes into headers and save calls.
 * The result is Json.NET's re-rendering of a success reply, the raw body of an error reply, or ""
 * when no reply arrives.
 */
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace ConnectorNetSalvador
{
    public class EmisionDocumento : IEmisionDocumento
    {

        /// <summary>
        /// Starts as "", so until SetIdentificadorDocumento is called the identificador header and
        /// the save calls get an empty string.
        /// </summary>
        private string identificadorDocumento = "";

        /// <summary>
        /// Null until setUrlCertificacion is called or Certificar(DefinicionDocumento) fills it
        /// from application settings; once filled it is kept, so later calls skip the lookup.
        /// </summary>
        private string urlCertificacion { get; set; }
        private string urlInvalidacion { get; set; }

        /// <summary>
        /// Used only by the overloads that take credentials as arguments, to persist each request
        /// and reply.
        /// </summary>
        private OtherStuff.Helpers helpers = new OtherStuff.Helpers();

        public string Certificar(DefinicionDocumento documento)
        {
            // Null members and members equal to their type's default are dropped, so an int
            // property holding 0 or a bool holding false never appears in the JSON body.
            string inputJson = JsonConvert.SerializeObject(documento, Formatting.Indented, new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            });
            Console.Write(inputJson);

            // This sets the protocol for the whole process, so every later connection made through
            // ServicePointManager uses TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            string outputJson = "";
            // Both null and "" trigger the config read; if the key is absent, Get returns null and
            // WebRequest.Create then throws.
            if (urlCertificacion == null || urlCertificacion.Equals(""))
            {
                urlCertificacion = ConfigurationManager.AppSettings.Get("apiUrlCertificacion");
            }

            Console.WriteLine("--> Request to: " + urlCertificacion);

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(urlCertificacion);

            httpWebRequest.Method = "POST";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers.Add("usuario", CredencialesEmisor.GetUsuarioApi());
            httpWebRequest.Headers.Add("llave", CredencialesEmisor.GetLlaveApi());
            // The stored identifier is sent as is, including "", because this overload has no
            // emptiness check.
            httpWebRequest.Headers.Add("identificador", GetIdentificadorDocumento());
            httpWebRequest.ContentType = "application/json";
            Console.WriteLine(httpWebRequest);

            try
            {
                // The writer must be disposed before GetResponse, because closing it ends the
                // request body; StreamWriter writes UTF-8 without a byte order mark.
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(inputJson);
                }

                // A 4xx or 5xx status makes GetResponse throw WebException, so error replies are
                // handled in the catch block, not here.
                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    // Parsing and calling ToString normalizes the reply; a JSON object comes back
                    // as indented text, whatever its original spacing.
                    outputJson = JsonConvert.DeserializeObject(result).ToString();
                }
                Console.WriteLine($"HTTP STATUS CERTIFICACION: " + httpResponse.StatusCode.ToString());
                Console.WriteLine($"-->Identificador de documento: " + GetIdentificadorDocumento());
            }
            catch (WebException ex)
            {
                // Response is null when no reply arrived, such as on a connection failure or
                // timeout; outputJson then stays "". Exceptions other than WebException are not
                // caught and reach the caller.
                if (ex.Response != null)
                {
                    using (var errorResponse = (HttpWebResponse)ex.Response)
                    {
                        using (var reader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            // The error body is returned unparsed, so callers get the service's
                            // error JSON exactly as sent.
                            outputJson = reader.ReadToEnd();
                        }
                    }
                }
            }

            return outputJson;
        }

        /// <summary>
        /// Follows the same request, reply and error path as Certificar(DefinicionDocumento), but
        /// uses the invalidation URL and setting key.
        /// </summary>
        public string Invalidar(DefinicionInvalidacion datosInvalidacion)
        {
            string inputJson = JsonConvert.SerializeObject(datosInvalidacion, Formatting.Indented, new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            });
            Console.Write(inputJson);


            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            string outputJson = "";
            if (urlInvalidacion == null || urlInvalidacion.Equals(""))
            {
                urlInvalidacion = ConfigurationManager.AppSettings.Get("apiUrlInvalidacion");
            }

            Console.WriteLine("--> Request to: " + urlInvalidacion);
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(urlInvalidacion);

            httpWebRequest.Method = "POST";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers.Add("usuario", CredencialesEmisor.GetUsuarioApi());
            httpWebRequest.Headers.Add("llave", CredencialesEmisor.GetLlaveApi());
            httpWebRequest.Headers.Add("identificador", GetIdentificadorDocumento());
            httpWebRequest.ContentType = "application/json";
            Console.WriteLine(httpWebRequest);

            try
            {
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(inputJson);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    outputJson = JsonConvert.DeserializeObject(result).ToString();
                }
                Console.WriteLine($"HTTP STATUS CERTIFICACION: " + httpResponse.StatusCode.ToString());
                Console.WriteLine($"-->Identificador de documento: " + GetIdentificadorDocumento());
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    using (var errorResponse = (HttpWebResponse)ex.Response)
                    {
                        using (var reader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            outputJson = reader.ReadToEnd();
                        }
                    }
                }
            }

            return outputJson;
        }


        /// <summary>
        /// Wraps the document in a DefinicionDocumento before serializing it. Credentials come from
        /// the arguments, not from CredencialesEmisor, and the stored identifier and URL fields are
        /// not used. identificadorTransaccion must not be null, because Equals is called on it.
        /// </summary>
        public string Certificar(DatosDocumento documento, string usuario, string llaveUsuario, string identificadorTransaccion)
        {
            DefinicionDocumento definicionDocumento = new DefinicionDocumento();
            definicionDocumento.documento = documento;

            string inputJson = JsonConvert.SerializeObject(definicionDocumento, Formatting.Indented, new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            });
            Console.Write(inputJson);

            // The request is saved before anything is sent, so it is kept even if the config read
            // or the HTTP call throws afterward.
            helpers.SaveGeneratedRequest(inputJson, documento.tipo_dte, usuario, identificadorTransaccion);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // The config file is opened on every call and the URL is not cached, so edits to this
            // file apply to the next request.
            var configFile = @"C:\CERTIFICACION_SV\ConnectorSV.config";
            var configMap = new ExeConfigurationFileMap { ExeConfigFilename = configFile };
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);

            // If the key is missing, the indexer returns null and reading .Value throws
            // NullReferenceException.
            string certificacionUrl = config.AppSettings.Settings["apiUrlCertificacion"].Value;

            string outputJson = "";
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(certificacionUrl);

            httpWebRequest.Method = "POST";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers.Add("usuario", usuario);
            httpWebRequest.Headers.Add("llave", llaveUsuario);
            // The identificador header is added only for a non-empty transaction id; "" leaves it
            // out of the request.
            if (!identificadorTransaccion.Equals(""))
            {
                httpWebRequest.Headers.Add("identificador", identificadorTransaccion);
            }
            httpWebRequest.ContentType = "application/json";
            Console.WriteLine(httpWebRequest);

            try
            {
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(inputJson);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    outputJson = JsonConvert.DeserializeObject(result).ToString();
                }
                Console.WriteLine($"HTTP STATUS CERTIFICACION: " + httpResponse.StatusCode.ToString());
                Console.WriteLine($"-->Identificador de documento: " + identificadorTransaccion);
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    using (var errorResponse = (HttpWebResponse)ex.Response)
                    {
                        using (var reader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            outputJson = reader.ReadToEnd();
                        }
                    }
                }
            }

            // The reply is saved in every case that reaches this line: the parsed success reply,
            // the raw error body, or "" when no reply arrived.
            helpers.SaveResponse(outputJson, documento.tipo_dte, usuario, identificadorTransaccion);

            return outputJson;
        }

        /// <summary>
        /// Unlike the other overloads, this one sends no identificador header. The stored
        /// identifier is still used as the key for saving the request and reply.
        /// </summary>
        public string Invalidar(IDefinicionInvalidacion datosInvalidacion, string usuario, string llaveUsuario)
        {
            string inputJson = JsonConvert.SerializeObject(datosInvalidacion, Formatting.Indented, new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            });
            Console.Write(inputJson);

            // The stored identifier set by SetIdentificadorDocumento is used here, not a value
            // from datosInvalidacion.
            helpers.SaveGeneratedInvalidacion(inputJson, GetIdentificadorDocumento(), usuario);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var configFile = @"C:\CERTIFICACION_SV\ConnectorSV.config";
            var configMap = new ExeConfigurationFileMap { ExeConfigFilename = configFile };
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);

            string invalidacionUrl = config.AppSettings.Settings["apiUrlInvalidacion"].Value;

            string outputJson = "";
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(invalidacionUrl);

            httpWebRequest.Method = "POST";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers.Add("usuario", usuario);
            httpWebRequest.Headers.Add("llave", llaveUsuario);
            httpWebRequest.ContentType = "application/json";
            Console.WriteLine(httpWebRequest);

            try
            {
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(inputJson);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    outputJson = JsonConvert.DeserializeObject(result).ToString();
                }
                Console.WriteLine($"HTTP STATUS CERTIFICACION: " + httpResponse.StatusCode.ToString());
                Console.WriteLine($"-->Identificador de documento: " + GetIdentificadorDocumento());
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    using (var errorResponse = (HttpWebResponse)ex.Response)
                    {
                        using (var reader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            outputJson = reader.ReadToEnd();
                        }
                    }
                }
            }

            helpers.SaveResponseInvalidacion(outputJson, GetIdentificadorDocumento(), usuario);

            return outputJson;
        }

        /// <summary>
        /// Must be called before the overloads that read the stored identifier, or they use the
        /// previous value, which is "" at first.
        /// </summary>
        public void SetIdentificadorDocumento(string identificadorDocumento)
        {
            this.identificadorDocumento = identificadorDocumento;
        }

        private string GetIdentificadorDocumento()
        {
            return identificadorDocumento;
        }

        /// <summary>
        /// The explicit interface implementation returns the same field, so the value can be read
        /// through IEmisionDocumento while the class's own getter stays private.
        /// </summary>
        string IEmisionDocumento.GetIdentificadorDocumento()
        {
            return identificadorDocumento;
        }

        /// <summary>
        /// Only Certificar(DefinicionDocumento) reads this value; a non-empty value stops it from
        /// reading application settings. The credential-taking overloads ignore it.
        /// </summary>
        public void setUrlCertificacion(string uri)
        {
            this.urlCertificacion = uri;
        }

        public void setUrlInvalidacion(string uri)
        {
            this.urlInvalidacion = uri;
        }

    }
}
