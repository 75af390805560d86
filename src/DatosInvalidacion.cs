/*
 * Holds the data for voiding an earlier document, with a responsible party and a requester. The
 * explicit IDatosInvalidacion properties keep their own storage, so values set through the
 * interface and values set through the public properties never meet.
 */
using System.ComponentModel;

namespace ConnectorNetSalvador
{
    public class DatosInvalidacion : IDatosInvalidacion
    {
        [DefaultValue("")]
        public string establecimiento { get; set; }
        [DefaultValue("")]
        public string uuid { get; set; }
        [DefaultValue(0)]
        public int tipo_anulacion{ get; set; }
        [DefaultValue("")]
        public string motivo { get; set; }
        [DefaultValue("")]
        public string nuevo_documento { get; set; }
        public DatosResponsable responsable { get; set; }
        public DatosSolicitante solicitante { get; set; }
        IDatosResponsable IDatosInvalidacion.responsable { get; set; }
        IDatosSolicitante IDatosInvalidacion.solicitante { get; set; }
    }
}
