/*
 * Runs the sample program and each of its example methods against the service that ServicioFixture
 * starts, and checks what they print. Capturar collects console output both here and for
 * EmisionTests.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ConnectorNetSalvador.Tests
{
    [Collection("Servicio")]
    public class SampleTests
    {
        [Fact]
        public void Main_CertifiesTheDebitNote()
        {
            ProcessStartInfo inicio = new ProcessStartInfo("dotnet", "ConnectorNetSalvador.dll")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true
            };
            using Process proceso = Process.Start(inicio);
            // Standard output is read to the end before WaitForExit so that the child cannot block
            // on a full pipe. The child process certifies against the service running inside this
            // test process.
            string salida = proceso.StandardOutput.ReadToEnd();
            proceso.WaitForExit();

            Assert.Contains("\"tipo_dte\": \"06\"", salida);
            Assert.Contains("\"ok\": true", salida);
            Assert.Contains("\"numeroControl\": \"DTE-06-00000001-", salida);
        }

        /// <summary>
        /// Each case names a static method of Test that takes no arguments and is invoked by
        /// reflection, followed by text its output must contain. The invoice repeats tributo 20 in
        /// one item, which the service rejects, and its empty identificador leaves two underscores
        /// in the reply file name. The contingency example's fixed codes come from its signed
        /// document, which the service echoes.
        /// </summary>
        [Theory]
        [InlineData(nameof(Test.ejemploFactura), "El item 1 repite el tributo 20\n", "Factura_<USUARIO_API>__Respuesta.json")]
        [InlineData(nameof(Test.ejemploCreditoFiscal), "\"numeroControl\": \"DTE-03-00000001-")]
        [InlineData(nameof(Test.ejemploNotaRemision), "\"numeroControl\": \"DTE-04-00000001-")]
        [InlineData(nameof(Test.ejemploNotaCredito), "\"numeroControl\": \"DTE-05-00000001-", "Prueba item 2")]
        [InlineData(nameof(Test.ejemploNotaDebito), "\"numeroControl\": \"DTE-06-00000001-")]
        [InlineData(nameof(Test.ejemploFacturaExportacion), "\"numeroControl\": \"DTE-11-00000001-")]
        [InlineData(nameof(Test.ejemploFacturaSujetoExcluido), "\"numeroControl\": \"DTE-14-00000001-")]
        [InlineData(nameof(Test.ejemploComprobanteDonacion), "\"numeroControl\": \"DTE-15-00000001-")]
        [InlineData(nameof(Test.ejemploContingencia), "\"codigoGeneracion\": \"BFD6C606-1AE6-4999-9FDD-B4364429D091\"", "\"numeroControl\": \"DTE-01-00000001-000001672939964\"")]
        [InlineData(nameof(Test.ejemploInvalidacion), "\"codigoGeneracion\": \"0E80D1A7-AD84-4666-A417-839AF1490BBF\"", "\"ok\": true")]
        public void Ejemplo_PrintsTheServiceReply(string ejemplo, params string[] esperados)
        {
            string salida = Capturar(() => typeof(Test).GetMethod(ejemplo).Invoke(null, null));

            foreach (string esperado in esperados)
            {
                Assert.Contains(esperado, salida);
            }
            Assert.DoesNotContain("no fue posible", salida);
        }

        internal static string Capturar(Action accion)
        {
            TextWriter consola = Console.Out;
            StringWriter salida = new StringWriter();
            Console.SetOut(salida);
            try
            {
                accion();
            }
            finally
            {
                // The restore sits in finally, so an action that throws does not leave Console.Out
                // pointing at the StringWriter.
                Console.SetOut(consola);
            }
            return salida.ToString();
        }
    }
}
