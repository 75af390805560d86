/*
 * Plain property classes that hold a certification reply: an outer record with status, message,
 * errors and a PDF path, plus two nested records.
 */
using System;

namespace ConnectorNetSalvador
{
    /// <summary>
    /// This has the shape of the service's JSON reply. The explicit interface properties read and
    /// write the public respuesta and respuesta_dgi.
    /// </summary>
    public class RespuestaCertificación : IRespuestaCertificación
    {
        public bool ok { get; set; }
        public string mensaje { get; set; }
        /// <summary>
        /// Typed as Object, so it accepts any value; callers must check its runtime type before
        /// using it.
        /// </summary>
        public Object errores { get; set; }
        public Respuesta respuesta { get; set; }
        /// <summary>
        /// Setting through the interface casts to Respuesta, so any other IRespuesta implementation
        /// throws InvalidCastException, while null passes the cast and clears the property.
        /// </summary>
        IRespuesta IRespuestaCertificación.respuesta { get { return respuesta; } set { respuesta = (Respuesta)value; } }
        public RespuestaDgi respuesta_dgi { get; set; }
        /// <summary>
        /// Follows the same casting rule as respuesta: only a RespuestaDgi or null can be assigned
        /// through the interface.
        /// </summary>
        IRespuestaDgi IRespuestaCertificación.respuesta_dgi { get { return respuesta_dgi; } set { respuesta_dgi = (RespuestaDgi)value; } }
        public string pdf_path { get; set; }
    }

    public class Respuesta : IRespuesta
    {
        public string codigoGeneracion { get; set; }
        public string numeroControl { get; set; }
        public string identificador { get; set; }
        public string fechaEmision { get; set; }
        public string selloRecepcion { get; set; }
    }

    public class RespuestaDgi : IRespuestaDgi
    {
        public int version { get; set; }
        public string ambiente { get; set; }
        public int versionApp { get; set; }
        public string estado { get; set; }
        public string codigoGeneracion { get; set; }
        public string selloRecibido { get; set; }
        public string fhProcesamiento { get; set; }
        public string clasificaMsg { get; set; }
        public string descripcionMsg { get; set; }
    }
}
