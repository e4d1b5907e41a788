using System;
using System.Linq;
using System.Linq;
using NationalInstruments.SourceModel.Internal;
using Terminal = NationalInstruments.SourceModel.Terminal;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.VI.SourceModel
{
    /// <summary>
    /// Class to lay out the terminals of DSP integration nodes.
    /// </summary>
    public class DspIntegrationNodeTerminalLayout : MethodCallTerminalLayout
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node">Node to layout terminals in.</param>
        /// <param name="selectedMethodCallTarget">Method Target selected for this node instance.</param>
        public DspIntegrationNodeTerminalLayout(Node node, IMethodCallTarget selectedMethodCallTarget) :
            base(node, selectedMethodCallTarget)
        {
        }

        /// <summary>
        ///     Calculates the width of the node
        /// </summary>
        /// <param name="includeUnusedTerminals">Whether or not to include unused fixed nodes in the calculation</param>
        /// <returns>Width of the node</returns>
        protected override float CalculateWidth(bool includeUnusedTerminals)
        {
            // At least 40, widened to the target's own width, plus 8. Example: a target width of
            // 30 gives 48, and 60 gives 68.
            float width = 40;
            if (this.SelectedMethodCallTarget != null)
            {
                float fullWidth = this.SelectedMethodCallTarget.GetSize(this.Node.Template).Width;
                width = Math.Max(width, fullWidth);
            }
            
            return width + 8;
        }

        /// <summary>
        ///     Calculates the height of the node
        /// </summary>
        /// <param name="includeUnusedTerminals">Whether or not to include unused fixed nodes in the calculation</param>
        /// <returns>Height of the node</returns>
        protected override float CalculateHeight(bool includeUnusedTerminals)
        {
            float height = 40;

            if (this.SelectedMethodCallTarget != null)
            {
                float fullHeight = this.SelectedMethodCallTarget.GetSize(this.Node.Template).Height;
                height = Math.Max(height, fullHeight);
            }

            // 27 is added to whichever base height applies, before the terminal count is compared.
            height += 27;
            // Here inputs and outputs are counted separately and the larger side sets the height.
            // Example: 3 inputs plus the error input make 4, and 2 outputs plus the time stamp
            // make 3, so 4 terminal sizes.
            if (this.SelectedMethodCallTarget is IHostDspIntegrationNodeTarget)
            {
                //Error input always present on the left, Time Stamp always present
                int numUnattachedErrorInputs = 1;
                int numUnattachedTimeStamp = 1;

                var numInputs = this.Node.Terminals.Count(t => t.Direction == Direction.Input) + numUnattachedErrorInputs;
                var numOutputs = this.Node.Terminals.Count(t => t.Direction == Direction.Output) + numUnattachedTimeStamp;

                height = Math.Max(height, Math.Max(numInputs,numOutputs) * (TerminalHotspots.SmallTerminalSize));
            }
            else if (this.SelectedMethodCallTarget is IFpgaDspIntegrationNodeTarget)
            {
                //Error in and Error out are always present
                int numUnattachedErrorInputs = 1;
                int numUnattachedErrorOutput = 1;

                // Here every terminal counts in one stack, plus error in and error out.
                var numTerminals = this.Node.Terminals.Count() + numUnattachedErrorInputs + numUnattachedErrorOutput;

                height = Math.Max(height, numTerminals  * (TerminalHotspots.SmallTerminalSize));
            }
           
            return height;
        }

        /// <summary>
        /// This method verifies that the Invoke Method is valid. If not, the node reverts back to its default size.
        /// </summary>
        protected override void PostLayoutMethodCall()
        {
            base.PostLayoutMethodCall();
            
                // When the target is invalid, the node is reset to 58 by 77, overriding the base
                // layout.
                if (!this.SelectedMethodCallTargetValid)
                {
                    // DSP Integration nodes have always been big, so ensure that it remains big.
                    Node.Width = 58;
                    Node.Height = 77;
                }
        }
    }
}
