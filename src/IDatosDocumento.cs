/*
 * Declares the data of one document: type and place codes, payment and discount figures, the
 * counterpart objects receptor, sujeto_excluido, donante and emisor, and lists of related
 * documents, appendices, other documents and payments. Most lists also get a Set method taking the
 * matching Datos holder type.
 */
using System;
using System.Collections.Generic;

namespace ConnectorNetSalvador
{
    public interface IDatosDocumento
    {
        /// <summary>
        /// Helpers.SerializeRequest ignores defaults and nulls, so a 0 here or in the other
        /// numbers, and a false flag, is left out of the JSON.
        /// </summary>
        int tipo_contingencia { get; set; }
        string ambiente { get; set; }
        string tipo_dte { get; set; }
        string establecimiento { get; set; }
        int tipo_item_exportacion { get; set; }
        string recinto_fiscal { get; set; }
        string regimen { get; set; }
        string codigo_incoterm { get; set; }
        string punto_venta { get; set; }
        int condicion_pago { get; set; }
        bool percibir_iva { get; set; }
        List<DocumentosRelacionados> documentos_relacionados { get; set; }
        float descuento_no_sujeto { get; set; }
        float descuento_exentas { get; set; }
        float descuento_gravadas { get; set; }
        float renta_retenida { get; set; }
        bool retener_iva { get; set; }
        string numero_pago_electronico { get; set; }
        string motivo_contingencia { get; set; }
        List<Apendice> apendice { get; set; }
        IDatosReceptor receptor { get; set; }
        IDatosSujetoExcluido sujeto_excluido { get; set; }
        IDatosDonante donante { get; set; }
        List<IOtrosDocumentos> otros_documentos { get; set; }
        /// <summary>
        /// Untyped Array, unlike the Lists around it; the shown examples fill it from
        /// DatosItem.GetItems().
        /// </summary>
        Array items { get; set; }
        List<IPago> pagos { get; set; }
        IDatosEmisor emisor { get; set; }
        DatosVentaTerceros venta_terceros { get; set; }
        DatosExtension extension { get; set; }

        /// <summary>
        /// Takes the fields directly, each optional; SetDocumentosRelacionados below takes a holder
        /// object instead.
        /// </summary>
        void setDocumentosRelacionados(string tipo_documento = "", int tipo_generacion = 0, string numero_documento = "", string fecha_emision = "");
        void SetItems(DatosItem listadoItem);
        void SetPagos(DatosPago datosPago);
        void SetDocumentosRelacionados(DatosDocumentosRelacionados documentosRelacionados);
        void SetApendices(DatosApendice datosApendice);
        void SetOtrosDocumentos(DatosOtrosDocumentos datosOtrosDocumentos);
        string tipo_emisor {get; set;} 
        double flete {get; set;}       
        double seguro {get; set;}      
        string observaciones {get; set;}        

    }
}
