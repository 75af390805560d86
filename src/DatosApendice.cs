/*
 * Apendice is a campo, etiqueta and valor record. DatosApendice gathers these records in call
 * order into a list and returns that list itself from GetApendices, so DatosDocumento.SetApendices
 * shares it.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ConnectorNetSalvador
{
    public class Apendice : IApendice
    {
        [DefaultValue("")]
        public string campo { get; set; }
        [DefaultValue("")]
        public string etiqueta { get; set; }
        [DefaultValue("")]
        public string valor { get; set; }
    }
    public class DatosApendice : IDatosApendice
    {
        private List<Apendice> listApendice = new List<Apendice>();
        public List<Apendice> GetApendices()
        {
            return this.listApendice;
        }

        /// <summary>
        /// Null entries and duplicates are added as given.
        /// </summary>
        public void SetApendice(Apendice apendice)
        {
            this.listApendice.Add(apendice);
        }
    }
}
