using NationalInstruments.Annotations;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Service for dynamic content of context help
    /// </summary>
    [ContextHelpService]
    public interface IContextHelpDynamicContentService
    {
        /// <summary>
        /// Gets the resource properties.
        /// </summary>
        [NotNull]
        System.Collections.Generic.IEnumerable<System.Tuple<object, object>> ResourceProperties{get;}
    }
}
