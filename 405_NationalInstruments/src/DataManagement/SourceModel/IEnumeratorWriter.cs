using System.Collections.Generic;
using NationalInstruments.DataManagement.SourceModel;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Interface implemented by types which need to write enumerator output.
    /// </summary>
    public interface IEnumeratorWriter
    {
        /// <summary>
        /// Writes the <paramref name="elements"/> in a single line.
        /// </summary>
        /// <param name="elements">List of elements to output.</param>
        void WriteMultipleElementLine(IEnumerable<string> elements);

        /// <summary>
        /// Writes a single element as a line.
        /// </summary>
        /// <param name="element">Element to write in a single line.</param>
        void WriteSingleElementLine(string element);
    }
}
