/*
 * Declares the contracts for a connector that sends documents for certification and invalidation
 * and reads the replies. The data interfaces nest: IDefinicionDocumento carries an
 * IDatosDocumento, IDefinicionInvalidacion carries an IDatosInvalidacion with its responsable and
 * solicitante, and IRespuestaCertificación wraps IRespuesta and IRespuestaDgi. IEmisionDocumento
 * takes these objects into Certificar and Invalidar and returns strings. IHelpers turns the same
 * types into strings and back with matching Serialize and Deserialize methods, and its Save
 * methods take the raw strings plus optional context values.
 */
namespace ConnectorNetSalvador
{
    using System.Collections.Generic;

    public interface IDatosDonante
    {
        string tipo_documento { get; set; }
        string numero_documento { get; set; }
        string nombre { get; set; }
        int domicilio_fiscal { get; set; }
        string codigo_pais { get; set; }
        string codigo_actividad { get; set; }
        string nrc { get; set; }
        string correo { get; set; }
        /// <summary>
        /// Each parameter defaults to null, so a caller can pass only the parts it has, for example
        /// just departamento and municipio; what an implementation does with the omitted null parts
        /// is up to it.
        /// </summary>
        void SetDireccionDonante(string departamento = null, string municipio = null, string complemento = null);
    }

    /// <summary>
    /// Unlike IDatosInvalidacion, which types its nested members as interfaces, this contract fixes
    /// direccion to the concrete DatosDireccion, so every implementer must use that class.
    /// </summary>
    public interface IDatosEmisor
    {
        string nit { get; set; }
        string nrc { get; set; }
        string nombre { get; set; }
        string nombre_comercial { get; set; }
        string tipo_establecimiento { get; set; }
        string codigo_establecimiento_mh { get; set; }
        string codigo_actividad { get; set; }
        string descripcion_actividad { get; set; }
        string correo { get; set; }
        string telefono { get; set; }
        /// <summary>
        /// This property and SetDireccionEmisor both reach the address, so an implementation has
        /// two ways to fill it.
        /// </summary>
        DatosDireccion direccion { get; set; }
        void SetDireccionEmisor(string departamento = null, string municipio = null, string complemento = null);
    }

    public interface IDatosExtension
    {
        string nombre_entrega { get; set; }
        string documento_entrega { get; set; }
        string nombre_recibe { get; set; }
        string documento_recibe { get; set; }
        string observaciones { get; set; }
        string placa_vehiculo { get; set; }
        string codigo_empleado { get; set; }
    }

    /// <summary>
    /// An implementation has to supply objects for both responsable and solicitante, because the
    /// contract types them as separate interfaces with different members; only solicitante has
    /// correo.
    /// </summary>
    public interface IDatosInvalidacion
    {
        string establecimiento { get; set; }
        string uuid { get; set; }
        int tipo_anulacion { get; set; }
        string motivo { get; set; }
        string nuevo_documento { get; set; }
        IDatosResponsable responsable { get; set; }
        IDatosSolicitante solicitante { get; set; }
    }

    /// <summary>
    /// SetItem takes one Item per call and the contract declares no getter, so how stored items are
    /// read back depends on the implementing class.
    /// </summary>
    public interface IDatosItem
    {
        void SetItem(Item item);
    }

    public interface IDatosMedico
    {
        string nombre { get; set; }
        string nit { get; set; }
        string documento { get; set; }
        int tipo_servicio { get; set; }
    }

    /// <summary>
    /// SetOtroDocumento takes one entry per call while GetOtrosDocumentos returns a whole List, so
    /// the implementer decides whether repeated calls append or replace.
    /// </summary>
    public interface IDatosOtrosDocumentos
    {
        void SetOtroDocumento(OtrosDocumentos otrosDocumentos);
        List<OtrosDocumentos> GetOtrosDocumentos();
    }

    /// <summary>
    /// Like IDatosItem, this has only a setter that takes a single concrete Pago per call.
    /// </summary>
    public interface IDatosPago
    {
        void SetPago(Pago pago);
    }

    public interface IDatosReceptor
    {
        string tipo_documento { get; set; }
        string numero_documento { get; set; }
        string nrc { get; set; }
        string nombre { get; set; }
        string descripcion_actividad { get; set; }
        string codigo_actividad { get; set; }
        string nombre_comercial { get; set; }
        string codigo_pais { get; set; }
        /// <summary>
        /// complemento appears here as a property and again as a parameter of SetDireccionReceptor,
        /// so a receptor can hold it in two places.
        /// </summary>
        string complemento { get; set; }
        /// <summary>
        /// direccion is the concrete DatosDireccionReceptor, not an interface.
        /// </summary>
        DatosDireccionReceptor direccion { get; set; }
        string correo { get; set; }
        string correo_cc { get; set; }
        int tipo_persona { get; set; }
        string telefono { get; set; }
        string titulo_bienes { get; set; }
        string tipo_establecimiento { get; set; }
        void SetDireccionReceptor(string departamento = null, string municipio = null, string complemento = null);
    }

    public interface IDatosResponsable
    {
        string nombre { get; set; }
        string tipo_documento { get; set; }
        string numero_documento { get; set; }
    }

    public interface IDatosSolicitante
    {
        string nombre { get; set; }
        string tipo_documento { get; set; }
        string numero_documento { get; set; }
        string correo { get; set; }
    }

    public interface IDatosSujetoExcluido
    {
        string tipo_documento { get; set; }
        string numero_documento { get; set; }
        string nombre { get; set; }
        string codigo_actividad { get; set; }
        string correo { get; set; }
        string correos_cc { get; set; }
        /// <summary>
        /// The property is the concrete DireccionSujetoExcluido, while IDireccionSujetoExcluido
        /// below declares the same three string members as an interface.
        /// </summary>
        DireccionSujetoExcluido direccion { get; set; }
        void SetDireccion(string departamento = null, string municipio = null, string complemento = null);
    }

    public interface IDatosVentaTerceros
    {
        string nit { get; set; }
        string nombre { get; set; }
    }

    public interface IDefinicionDocumento
    {
        /// <summary>
        /// documento is the structured data and documento_firmado is held beside it as a plain
        /// string.
        /// </summary>
        IDatosDocumento documento { get; set; }
        string documento_firmado { get; set; }
    }

    public interface IDefinicionInvalidacion
    {
        IDatosInvalidacion invalidacion { get; set; }
    }

    public interface IDireccionSujetoExcluido
    {
        string departamento { get; set; }
        string municipio { get; set; }
        string complemento { get; set; }
    }

    public interface IDocumentosRelacionados
    {
        string tipo_documento { get; set; }
        int tipo_generacion { get; set; }
        string numero_documento { get; set; }
        string fecha_emision { get; set; }
    }

    /// <summary>
    /// The identifier stored with SetIdentificadorDocumento is state on the implementing object, so
    /// it persists between calls until it is set again.
    /// </summary>
    public interface IEmisionDocumento
    {
        /// <summary>
        /// Certificar takes the concrete DatosDocumento, while Invalidar takes the interface
        /// IDefinicionInvalidacion; both return a string that IHelpers can turn into typed objects.
        /// </summary>
        string Certificar(DatosDocumento documento, string usuario, string llaveUsuario, string identificadorTransaccion);
        string Invalidar(IDefinicionInvalidacion datosInvalidacion, string usuario, string llaveUsuario);
        void SetIdentificadorDocumento(string identificadorDocumento);
        string GetIdentificadorDocumento();
    }

    public interface IHelpers
    {
        /// <summary>
        /// DeserializeResponse and SerializeRequest are the two directions of certification
        /// traffic, and the Invalidacion pair does the same for invalidation.
        /// </summary>
        ConnectorNetSalvador.RespuestaCertificación DeserializeResponse(string response);
        ConnectorNetSalvador.DefinicionInvalidacion DeserializeInvalidacion(string response);
        string SerializeRequest(ConnectorNetSalvador.DefinicionDocumento documento);
        string SerializeInvalidacion(ConnectorNetSalvador.DefinicionInvalidacion documento);
        /// <summary>
        /// The save methods order their optional parameters differently: these two put tipoDte
        /// first, while the invalidation ones take identificadorTransaccion before usuarioApi, so
        /// positional calls can land values in the wrong parameter and named arguments avoid that.
        /// </summary>
        void SaveGeneratedRequest(
            string requestJson,
            string tipoDte = null,
            string usuarioApi = null,
            string identificadorTransaccion = null);
        void SaveResponse(
            string response,
            string tipoDte = null,
            string usuarioApi = null,
            string identificadorTransaccion = null);
        void SaveGeneratedInvalidacion(
            string response,
            string identificadorTransaccion = null,
            string usuarioApi = null);
        void SaveResponseInvalidacion(
            string response,
            string identificadorTransaccion = null,
            string usuarioApi = null);
        /// <summary>
        /// Receives an already deserialized response rather than a raw string, so
        /// DeserializeResponse has to run first.
        /// </summary>
        string GetErrorResponse(ConnectorNetSalvador.RespuestaCertificación response);
    }

    /// <summary>
    /// Fields of several kinds of line sit together on one contract, so a given item fills only the
    /// members that its own case uses.
    /// </summary>
    public interface IItem
    {
        int tipo { get; set; }
        int tipo_donacion { get; set; }
        float cantidad { get; set; }
        int unidad_medida { get; set; }
        string numero_documento { get; set; }
        string descripcion { get; set; }
        double precio_unitario { get; set; }
        string tipo_venta { get; set; }
        string codigo { get; set; }
        double descuento { get; set; }
        float psv { get; set; }
        string inicio { get; set; }
        string fin { get; set; }
        double monto { get; set; }
        double monto_sin_percepcion { get; set; }
        double comision { get; set; }
        string tipo_documento { get; set; }
        int tipo_generacion { get; set; }
        string fecha_emision { get; set; }
        string codigo_retencion { get; set; }
        float depreciacion { get; set; }
        bool venta_no_gravada { get; set; }
        int cantidad_documentos { get; set; }
        string descripcion_sin_percepcion { get; set; }
        string porcentaje_comision { get; set; }
        string observaciones { get; set; }
        /// <summary>
        /// Tributos are attached through this setter and are not exposed as a property.
        /// </summary>
        void SetTributos(Tributos tributos);
    }

    public interface IOtrosDocumentos
    {
        int codigo { get; set; }
        string descripcion { get; set; }
        string detalle { get; set; }
        int modo_transporte { get; set; }
        string placa_transporte { get; set; }
        string identificador_conductor { get; set; }
        string nombre_conductor { get; set; }
        IDatosMedico medico { get; set; }
        /// <summary>
        /// The property is typed as IDatosMedico, but the setter accepts only the concrete
        /// DatosMedico.
        /// </summary>
        void SetMedico(DatosMedico medico);
    }

    public interface IPago
    {
        string codigo { get; set; }
        /// <summary>
        /// monto_pago is a float and monto is a double, so the two amounts are stored with
        /// different precision.
        /// </summary>
        float monto_pago { get; set; }
        string referencia { get; set; }
        string plazo { get; set; }
        int periodo { get; set; }
        string tipo { get; set; }
        double monto { get; set; }
    }

    public interface IRespuesta
    {
        string codigoGeneracion { get; set; }
        string numeroControl { get; set; }
        string identificador { get; set; }
        string fechaEmision { get; set; }
        string selloRecepcion { get; set; }
    }

    public interface IRespuestaCertificación
    {
        bool ok { get; set; }
        string mensaje { get; set; }
        IRespuesta respuesta { get; set; }
        IRespuestaDgi respuesta_dgi { get; set; }
        /// <summary>
        /// errores is typed as object, so its shape is not fixed by the contract and readers must
        /// inspect it at runtime.
        /// </summary>
        object errores { get; set; }
        string pdf_path { get; set; }
    }

    public interface IRespuestaDgi
    {
        int version { get; set; }
        string ambiente { get; set; }
        int versionApp { get; set; }
        string estado { get; set; }
        string codigoGeneracion { get; set; }
        string selloRecibido { get; set; }
        string fhProcesamiento { get; set; }
        string clasificaMsg { get; set; }
        string descripcionMsg { get; set; }
    }

    public interface ITributos
    {
        string codigo { get; set; }
        double monto { get; set; }
        float cantidad_gravable { get; set; }
        float precio_ref_publico { get; set; }
        float precio_ref_barril { get; set; }
        float porcentaje_aplicable { get; set; }
        float precio_unitario_sugerido { get; set; }
        /// <summary>
        /// SetTributo takes the concrete Tributos, the class that implements this interface, so one
        /// instance can be filled from another.
        /// </summary>
        void SetTributo(Tributos tributos);
    }
}
