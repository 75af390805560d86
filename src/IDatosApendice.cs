/*
 * Contract that takes single Apendice values and returns a List of Apendice.
 */
using System.Collections.Generic;

namespace ConnectorNetSalvador
{
    public interface IDatosApendice
    {
        void SetApendice(Apendice apendice);

        List<Apendice> GetApendices();
    }
}
