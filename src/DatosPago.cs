/*
 * Collects payments in call order. DatosDocumento.SetPagos takes the list that GetPagos returns,
 * by reference, not as a copy.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ConnectorNetSalvador
{
    public class DatosPago : IDatosPago
    {
        private List<Pago> pagos = new List<Pago>();
        /// <summary>
        /// Omitted arguments arrive as null or 0. monto_pago is a float while monto is a double, so
        /// the two hold the same amount at different precision.
        /// </summary>
        public void SetPago(
            [Optional] string codigo,
            [Optional] float monto_pago,
            [Optional] string referencia,
            [Optional] string plazo,
            [Optional] int periodo,
            [Optional] string tipo,
            [Optional] double monto)
        {
            Pago pago = new Pago()
            {
                codigo = codigo,
                monto_pago = monto_pago,
                referencia = referencia,
                plazo = plazo,
                periodo = periodo,
                tipo = tipo,
                monto = monto
            };
            this.pagos.Add(pago);
        }
        public List<Pago> GetPagos()
        {
            return this.pagos;
        }
        public void SetPago(Pago pago)
        {
            this.pagos.Add(pago);
        }
    }
}
