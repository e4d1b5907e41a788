/*
 * Reports every classic XStructure as not implemented during pre-traversal instead of converting
 * it.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// XStructure
    /// </summary>
    [ClassID(ClassID.XStructure)]
    public class XStructure: XNode
    {
        /// <inheritdoc />
        internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            // The post-traversal inherited from XNode also reports not implemented.
            NotImplemented(context);
            return AsyncHelpers.CompletedTask;
        }
    }
}
