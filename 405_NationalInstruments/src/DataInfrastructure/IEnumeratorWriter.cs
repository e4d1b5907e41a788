/*
 * Line-oriented output sink that writes either one element or several elements as a single line.
 */
using System.Collections.Generic;

namespace NationalInstruments.DataInfrastructure
{
    public interface IEnumeratorWriter
    {
        void WriteMultipleElementLine(IEnumerable<string> elements);
        void WriteSingleElementLine(string element);
    }
}
