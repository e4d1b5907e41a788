using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Options for replacement of literal.
    /// </summary>
    public class LiteralReplacementOptions
    {
        /// <summary>
        /// Gets or sets whether the literal is updated from its type definition.
        /// </summary>
        public bool UpdateFromTypeDefinition { get; set; }
    }
}
