using ServicioCertificacion;
using System;
using System.Configuration;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConnectorNetSalvador.Tests
{
    /// <summary>
    /// Starts the certification stand-in on the port that src/App.config names, and installs
    /// ConnectorSV.config where the per-call overloads read it.
    /// </summary>
    public class ServicioFixture : IDisposable
    {
        private readonly Servicio servicio;

        public ServicioFixture()
        {
            CredencialesEmisor.SetCredenciales("<USUARIO_API>", "<LLAVE_API>");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "ConnectorSV.config"), @"C:\CERTIFICACION_SV\ConnectorSV.config", true);
            servicio = new Servicio(new Uri(ConfigurationManager.AppSettings["apiUrlCertificacion"]).Port);
            servicio.Start();
        }

        public void Dispose()
        {
            servicio.Stop();
        }
    }

    [CollectionDefinition("Servicio")]
    public class ServicioCollection : ICollectionFixture<ServicioFixture>
    {
    }
}
