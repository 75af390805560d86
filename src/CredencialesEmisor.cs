/*
 * Keeps one API user and key for the whole process in static fields, so every instance and both
 * getters see the same pair. SetCredenciales stores them only on its first call. Later calls
 * return the existing instance and drop their arguments. Until that first call, both getters
 * return null.
 */
using System;

namespace ConnectorNetSalvador
{
    public class CredencialesEmisor
    {
        private protected static string _usuarioApi;
        private protected static string _llaveApi;
        private protected static object _lock = new Object();
        private protected static CredencialesEmisor _instance = null;
        CredencialesEmisor(string usuarioApi, string llaveApi)
        {
            CredencialesEmisor._usuarioApi = usuarioApi;
            CredencialesEmisor._llaveApi = llaveApi;
        }
        public CredencialesEmisor()
        {
        }
        public static CredencialesEmisor SetCredenciales(string usuarioApi, string llaveApi)
        {
            // The outer test skips the lock once an instance exists. The inner test stops two
            // threads that both passed the outer test from each building an instance.
            if(CredencialesEmisor._instance == null)
            {
                lock (CredencialesEmisor._lock)
                {
                    if (CredencialesEmisor._instance == null)
                    {
                        CredencialesEmisor._instance = new CredencialesEmisor(usuarioApi, llaveApi);
                    }
                }
            }
            return CredencialesEmisor._instance;
        }
        public static string GetUsuarioApi()
        {
            return CredencialesEmisor._usuarioApi;
        }
        public static string GetLlaveApi()
        {
            return CredencialesEmisor._llaveApi;
        }
    }
}
