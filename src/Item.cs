/*
 * One line of a document: quantity, price, discounts, dates, document references and tax entries.
 * DatosItem.SetItem creates these from loose arguments, and SetTributos attaches taxes from a
 * Tributos container. The DefaultValue markers don't initialise anything, so strings start null
 * and numbers start at 0.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ConnectorNetSalvador
{
    public class Item : IItem
    {
        [DefaultValue(0)]
        public int tipo { get; set; }
        [DefaultValue(0)]
        public int tipo_donacion { get; set; }
        [DefaultValue(0d)]
        public float cantidad { get; set; }
        [DefaultValue(0)]
        public int unidad_medida { get; set; }
        [DefaultValue("")]
        public string numero_documento { get; set; }
        [DefaultValue("")]
        public string descripcion { get; set; }
        [DefaultValue(0d)]
        public double precio_unitario { get; set; }
        [DefaultValue("")]
        public string tipo_venta { get; set; }
        [DefaultValue("")]
        public string codigo { get; set; }
        [DefaultValue(0d)]
        public double descuento { get; set; }
        [DefaultValue(0d)]
        public float psv { get; set; }
        [DefaultValue("")]
        public string inicio { get; set; }
        [DefaultValue("")]
        public string fin { get; set; }
        [DefaultValue(0d)]
        public double monto { get; set; }
        [DefaultValue(0d)]
        public double monto_sin_percepcion { get; set; }
        [DefaultValue(0d)]
        public double comision { get; set; }
        [DefaultValue("")]
        public string tipo_documento { get; set; }
        [DefaultValue(0)]
        public int tipo_generacion { get; set; }
        [DefaultValue("")]
        public string fecha_emision { get; set; }
        [DefaultValue("")]
        public string codigo_retencion { get; set; }
        /// <summary>
        /// These six properties can't be reached through the argument-based DatosItem.SetItem. Set
        /// them here before passing the Item to the other overload.
        /// </summary>
        [DefaultValue(0d)]
        public float depreciacion { get; set; }
        [DefaultValue(false)]
        public bool venta_no_gravada { get; set; }
        [DefaultValue(0)]
        public int cantidad_documentos { get; set; }
        [DefaultValue("")]
        public string descripcion_sin_percepcion { get; set; }
        [DefaultValue("")]
        public string porcentaje_comision { get; set; }
        [DefaultValue("")]
        public string observaciones { get; set; }
        public List<Tributos> tributos { get; set; }
        /// <summary>
        /// Takes the container's inner list by reference when it holds entries. After
        /// setTributo("A", 1.3), the item shares that one-entry list, while an empty container
        /// leaves tributos as it was. A null argument throws NullReferenceException.
        /// </summary>
        public void SetTributos(Tributos tributos)
        {
            if (tributos.GetTributos().Count != 0)
            {
                this.tributos = tributos.GetTributos();
            }
        }
    }
}
