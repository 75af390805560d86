// Stand-in for the certification service that checks a DTE or a cancellation, stamps it and passes
// it to the tax authority. It checks what the project's code sends and computes each reply from
// the request; nothing is passed on to the tax authority.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace ServicioCertificacion
{
    public class Servicio
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, long> secuencias = new Dictionary<string, long>();

        public Servicio(int puerto)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext contexto;
                    try
                    {
                        contexto = listener.GetContext();
                    }
                    catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(_ => Atender(contexto));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Atender(HttpListenerContext contexto)
        {
            HttpListenerRequest peticion = contexto.Request;
            string ruta = peticion.Url.AbsolutePath;
            List<string> errores = new List<string>();
            int estado = 400;
            JObject respuesta = null;
            if (peticion.HttpMethod != "POST" || (ruta != "/certificacion" && ruta != "/invalidacion"))
            {
                estado = 404;
                errores.Add("No existe " + peticion.HttpMethod + " " + ruta);
            }
            else if (string.IsNullOrEmpty(peticion.Headers["usuario"]) || string.IsNullOrEmpty(peticion.Headers["llave"]))
            {
                estado = 401;
                errores.Add("Faltan los encabezados usuario y llave");
            }
            else
            {
                JObject cuerpo = null;
                try
                {
                    cuerpo = JObject.Parse(new StreamReader(peticion.InputStream, Encoding.UTF8).ReadToEnd());
                }
                catch (JsonException)
                {
                    errores.Add("El cuerpo no es JSON");
                }
                if (cuerpo != null)
                {
                    respuesta = ruta == "/certificacion" ? Certificar(cuerpo, errores) : Invalidar(cuerpo, errores);
                }
            }

            JObject salida;
            if (errores.Count > 0)
            {
                salida = new JObject { ["ok"] = false, ["mensaje"] = "Documento no procesado", ["errores"] = new JArray(errores.ToArray()) };
                Console.WriteLine(ruta + ": " + string.Join("; ", errores));
            }
            else
            {
                estado = 200;
                respuesta["respuesta"]["identificador"] = peticion.Headers["identificador"];
                salida = respuesta;
                Console.WriteLine(ruta + ": ok " + respuesta["respuesta"]["codigoGeneracion"] + " " + respuesta["respuesta"]["numeroControl"]);
            }
            byte[] datos = Encoding.UTF8.GetBytes(salida.ToString(Formatting.None));
            contexto.Response.StatusCode = estado;
            contexto.Response.ContentType = "application/json";
            contexto.Response.OutputStream.Write(datos, 0, datos.Length);
            contexto.Response.Close();
        }

        private JObject Certificar(JObject cuerpo, List<string> errores)
        {
            JObject documento = cuerpo["documento"] as JObject;
            string firmado = (string)cuerpo["documento_firmado"];
            JObject identificacion = firmado == null ? null : LeerFirmado(firmado, errores);
            if (documento == null)
            {
                errores.Add("Falta documento");
                return null;
            }
            string tipoDte = (string)documento["tipo_dte"];
            string establecimiento = (string)documento["establecimiento"];
            string numeroControl = (string)identificacion?["numeroControl"];
            if (string.IsNullOrEmpty(tipoDte))
            {
                errores.Add("Falta tipo_dte");
            }
            else if (identificacion != null && (string)identificacion["tipoDte"] != tipoDte)
            {
                errores.Add("tipo_dte no coincide con el documento firmado");
            }
            if (string.IsNullOrEmpty(establecimiento))
            {
                errores.Add("Falta establecimiento");
            }
            JArray items = documento["items"] as JArray;
            if (items == null || items.Count == 0)
            {
                errores.Add("Falta items");
            }
            string parte = tipoDte == "14" ? "sujeto_excluido" : tipoDte == "15" ? "donante" : "receptor";
            if (!(documento[parte] is JObject))
            {
                errores.Add("Falta " + parte);
            }
            if ((tipoDte == "05" || tipoDte == "06") && !(documento["documentos_relacionados"] is JArray relacionados && relacionados.Count > 0))
            {
                errores.Add("Falta documentos_relacionados");
            }
            for (int i = 0; items != null && i < items.Count; i++)
            {
                HashSet<string> codigos = new HashSet<string>();
                foreach (JToken tributo in items[i]["tributos"] as JArray ?? new JArray())
                {
                    if (!codigos.Add((string)tributo["codigo"]))
                    {
                        errores.Add("El item " + (i + 1) + " repite el tributo " + tributo["codigo"]);
                    }
                }
            }
            if (errores.Count > 0)
            {
                return null;
            }

            if (numeroControl == null)
            {
                long secuencia;
                lock (secuencias)
                {
                    secuencias.TryGetValue(tipoDte, out secuencia);
                    secuencias[tipoDte] = ++secuencia;
                }
                numeroControl = "DTE-" + tipoDte + "-" + establecimiento.PadLeft(8, '0') + "-" + secuencia.ToString("D15");
            }
            int version = tipoDte == "03" || tipoDte == "04" || tipoDte == "05" || tipoDte == "06" ? 3 : 1;
            return Aceptar("Documento certificado",
                (string)identificacion?["codigoGeneracion"] ?? Guid.NewGuid().ToString().ToUpper(),
                numeroControl,
                (string)identificacion?["fecEmi"],
                version,
                (string)documento["ambiente"]);
        }

        private JObject Invalidar(JObject cuerpo, List<string> errores)
        {
            JObject invalidacion = cuerpo["invalidacion"] as JObject;
            if (invalidacion == null)
            {
                errores.Add("Falta invalidacion");
                return null;
            }
            if (string.IsNullOrEmpty((string)invalidacion["uuid"]))
            {
                errores.Add("Falta uuid");
            }
            int tipoAnulacion = (int?)invalidacion["tipo_anulacion"] ?? 0;
            if (tipoAnulacion < 1 || tipoAnulacion > 3)
            {
                errores.Add("tipo_anulacion debe ser 1, 2 o 3");
            }
            if (string.IsNullOrEmpty((string)invalidacion["motivo"]))
            {
                errores.Add("Falta motivo");
            }
            foreach (string persona in new[] { "responsable", "solicitante" })
            {
                JToken datos = invalidacion[persona];
                if (string.IsNullOrEmpty((string)datos?["nombre"]) || string.IsNullOrEmpty((string)datos?["numero_documento"]))
                {
                    errores.Add("Falta " + persona + " con nombre y numero_documento");
                }
            }
            return errores.Count > 0 ? null : Aceptar("Documento invalidado", (string)invalidacion["uuid"], null, null, 2, null);
        }

        private static JObject LeerFirmado(string firmado, List<string> errores)
        {
            string[] partes = firmado.Split('.');
            try
            {
                if (partes.Length == 3 && partes[0] != "" && partes[2] != "")
                {
                    string carga = partes[1].Replace('-', '+').Replace('_', '/');
                    carga = carga.PadRight(carga.Length + (4 - carga.Length % 4) % 4, '=');
                    return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(carga)))["identificacion"] as JObject;
                }
            }
            catch (Exception e) when (e is FormatException || e is JsonException)
            {
            }
            errores.Add("documento_firmado no es un JWS compacto");
            return null;
        }

        private static JObject Aceptar(string mensaje, string codigoGeneracion, string numeroControl, string fechaEmision, int version, string ambiente)
        {
            string sello = DateTime.Now.Year + Convert.ToHexString(RandomNumberGenerator.GetBytes(18));
            return new JObject
            {
                ["ok"] = true,
                ["mensaje"] = mensaje,
                ["respuesta"] = new JObject
                {
                    ["codigoGeneracion"] = codigoGeneracion,
                    ["numeroControl"] = numeroControl,
                    ["fechaEmision"] = fechaEmision ?? DateTime.Now.ToString("yyyy-MM-dd"),
                    ["selloRecepcion"] = sello
                },
                ["respuesta_dgi"] = new JObject
                {
                    ["version"] = version,
                    ["ambiente"] = ambiente ?? "00",
                    ["versionApp"] = 2,
                    ["estado"] = "PROCESADO",
                    ["codigoGeneracion"] = codigoGeneracion,
                    ["selloRecibido"] = sello,
                    ["fhProcesamiento"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"),
                    ["clasificaMsg"] = "10",
                    ["descripcionMsg"] = "RECIBIDO"
                }
            };
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 5150;
            Servicio servicio = new Servicio(puerto);
            servicio.Start();
            Console.WriteLine("Servicio de certificacion (stand-in) en http://127.0.0.1:" + puerto + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
