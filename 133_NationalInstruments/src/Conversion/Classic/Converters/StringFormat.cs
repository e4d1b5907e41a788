using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Provides unsupported conversion of the classic Format Into String function to Class 
    /// LabVIEW.Conversion.Classic.ClassicModel.
    /// </summary>
    [ClassIDAttribute(ClassID.StringFormat)]
    public class StringFormat : GrowNode
    {
        /// <summary>
        /// Logs that not-implemented information about the type.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Format Into String has no conversion, so it is only reported and the traversal
            // completes at once.
            NotImplemented(context);
            return Core.AsyncHelpers.CompletedTask;
        }
    }

}
