/*
 * Builds the item list of a document. Each SetItem call appends one Item, either built from loose
 * arguments or passed whole. GetItems returns the list itself, which DatosDocumento.SetItems then
 * shares. The order of the calls is the order of the items.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ConnectorNetSalvador
{
    public class DatosItem : IDatosItem
    {
        private List<Item> items = new List<Item>();
        /// <summary>
        /// Arguments the caller omits arrive as null or 0. The Item properties depreciacion,
        /// venta_no_gravada, cantidad_documentos, descripcion_sin_percepcion, porcentaje_comision
        /// and observaciones can't be set here. They stay at their type default unless the Item
        /// overload is used.
        /// </summary>
        public void SetItem(
            [Optional] int tipo,
            [Optional] int tipo_donacion,
            [Optional] float cantidad,
            [Optional] int unidad_medida,
            [Optional] string numero_documento,
            [Optional] string descripcion,
            [Optional] double precio_unitario,
            [Optional] string tipo_venta,
            [Optional] string codigo,
            [Optional] double descuento,
            [Optional] float psv,
            [Optional] List<Tributos> tributos,
            [Optional] string inicio,
            [Optional] string fin,
            [Optional] double monto,
            [Optional] double monto_sin_percepcion,
            [Optional] double comision,
            [Optional] string tipo_documento,
            [Optional] int tipo_generacion,
            [Optional] string fecha_emision,
            [Optional] string codigo_retencion)
        {
            Item item = new Item
            {
                tipo = tipo,
                tipo_donacion = tipo_donacion,
                cantidad = cantidad,
                unidad_medida = unidad_medida,
                numero_documento = numero_documento,
                descripcion = descripcion,
                precio_unitario = precio_unitario,
                tipo_venta = tipo_venta,
                codigo = codigo,
                descuento = descuento,
                psv = psv,
                inicio = inicio,
                fin = fin,
                monto = monto,
                monto_sin_percepcion = monto_sin_percepcion,
                comision = comision,
                tipo_documento = tipo_documento,
                tipo_generacion = tipo_generacion,
                fecha_emision = fecha_emision,
                codigo_retencion = codigo_retencion,
            };
            // Stores the caller's list as it is, even if empty or null. Item.SetTributos differs
            // here: it skips an empty container.
            item.tributos = tributos;
            this.items.Add(item);
        }
        public List<Item> GetItems()
        {
            return this.items;
        }
        /// <summary>
        /// Adds the given object, null included, without copying it.
        /// </summary>
        public void SetItem(Item item)
        {
            this.items.Add(item);
        }
    }
}
