using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.VI.SourceModel;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This is an implemnentation agnostic way to define IUdrPropertyNodeFilter using composition
    /// instead of .NET type metadata.  Use <see cref="UdrPropertyNodeFilterFactoryMetadataHandler"/>
    /// to obtain the filter using metadata.
    /// </summary>
    public interface IUdrPropertyNodeFilterFactory
    {
        /// <summary>
        /// Create a filter based on a string identifier.
        /// </summary>
        /// <param name="identifier">string identifier for the filter</param>
        /// <returns>A filter implementation instance.</returns>
        IPropertyNodeFilter CreateFilter(string identifier);
    }
}
