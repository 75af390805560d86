/*
 * One payment entry, filled by DatosPago.SetPago. monto_pago is a float and monto a double.
 * Strings start null and numbers start at 0, since the DefaultValue markers don't initialise
 * anything.
 */
using System.ComponentModel;

namespace ConnectorNetSalvador
{
    public class Pago : IPago
    {
        [DefaultValue("")]
        public string codigo { get; set; }
        [DefaultValue(0d)]
        public float monto_pago { get; set; }
        [DefaultValue("")]
        public string referencia { get; set; }
        [DefaultValue("")]
        public string plazo { get; set; }
        [DefaultValue(0)]
        public int periodo { get; set; }
        [DefaultValue("")]
        public string tipo { get; set; }
        [DefaultValue(0d)]
        public double monto { get; set; }
    }
}
