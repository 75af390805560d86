/*
 * Each Tributos instance is both one tax entry, with codigo, monto and reference prices, and a
 * container. Its private list gathers other entries through setTributo and SetTributo.
 * Item.SetTributos and DatosItem.SetItem take that list, so the container's own codigo and monto
 * are not carried over.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Newtonsoft.Json;

namespace ConnectorNetSalvador
{
    public class Tributos : ITributos
    {
        private List<Tributos> listTributos = new List<Tributos>();
        [DefaultValue("")]
        public string codigo { get; set; }
        /// <summary>
        /// Include makes Json.NET write monto even when it is 0, whatever the serializer's
        /// default-value setting.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        [DefaultValue(0f)]
        public double monto { get; set; }
        [DefaultValue(0f)]
        public float cantidad_gravable { get; set; }
        [DefaultValue(0f)]
        public float precio_ref_publico { get; set; }
        [DefaultValue(0f)]
        public float precio_ref_barril { get; set; }
        [DefaultValue(0f)]
        public float porcentaje_aplicable { get; set; }
        [DefaultValue(0f)]
        public float precio_unitario_sugerido { get; set; }
        public void setTributo(
            string codigo,
            double monto,
            [Optional] float cantidad_gravable,
            [Optional] float precio_ref_publico,
            [Optional] float precio_ref_barri,
            [Optional] float porcentaje_aplicable,
            [Optional] float precio_unitario_sugerido)
        {
            // For a non-null codigo, the test reduces to codigo != "" or monto != 0. So ("A", 0)
            // and ("", 1.5) are added, while ("", 0) is skipped. A null codigo throws
            // NullReferenceException on the first Equals.
            if(!(codigo.Equals("") && !codigo.Equals(null)) || !monto.Equals(0))
            {
                Tributos tributo = new Tributos()
                {
                    codigo = codigo,
                    monto = monto,
                    cantidad_gravable = cantidad_gravable,
                    precio_ref_barril = precio_ref_barri,
                    precio_ref_publico = precio_ref_publico,
                    porcentaje_aplicable = porcentaje_aplicable,
                    precio_unitario_sugerido = precio_unitario_sugerido
                };
                this.listTributos.Add(tributo);
            }
        }
        public void SetTributo(Tributos tributos)
        {
            this.listTributos.Add(tributos);
        }
        public List<Tributos> GetTributos()
        {
            return this.listTributos;
        }
    }
}
