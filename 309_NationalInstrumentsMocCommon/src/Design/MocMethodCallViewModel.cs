using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Class which represents the design surface visuals for a method call on 
    /// a moc.
    /// </summary>
    public class MocMethodCallViewModel : MethodCallViewModel
    {
        /// <summary>
        /// Constructor MocMethodCallViewModel.
        /// </summary>
        /// <param name="node">The related MethodCall of the model</param>
        public MocMethodCallViewModel(MethodCall node)
            : base(node)
        {
        }

        /// <inheritdoc/>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);

            // An empty view means nothing is bound yet, so the runtime hit-test flag is set only
            // once a real view arrives.
            if (!View.IsEmpty)
            {
                // Without this flag the method call could not be hit while debugging.
                DebuggingToolViewModel.SetIsRuntimeHitTestVisible(View, true);
            }
        }
    }
}
