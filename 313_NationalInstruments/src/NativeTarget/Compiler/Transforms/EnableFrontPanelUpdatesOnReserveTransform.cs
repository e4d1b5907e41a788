using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Compiler;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Marks a VI that reserves others (it holds reserve dependencies) as one whose inlined VIs need front panel
    /// updates after they run (351's <see cref="EnableFrontPanelUpdatesExtensions"/>, whose attribute is named for
    /// this step). No file of the tree says more of this step; this is its plainest working form.
    /// </summary>
    internal sealed class EnableFrontPanelUpdatesOnReserveTransform : IDfirTransform
    {
        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (ReserveDependency.GetAllFromDfirRoot(dfirRoot).Any())
            {
                dfirRoot.SetRequiresFrontPanelUpdates();
            }
        }
    }
}
