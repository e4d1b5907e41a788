using System;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.VI.SourceModel
{
    /// <summary>
    /// Base class for layout of terminals and interior graphics about DSP Integration Node in FPGA VIs
    /// </summary>
    public class DspIntegrationNodeTerminalLayout : MethodCallTerminalLayout
    {
        /// <summary>
        /// Constructor for class DspIntegrationNodeTerminalLayout in assembly NationalInstruments.Restricted.VI.SourceModel
        /// </summary>
        public DspIntegrationNodeTerminalLayout(Node node ,IMethodCallTarget selectedMethodCallTarget) : base(node,selectedMethodCallTarget)
        { 
        }

        /// <summary>Method in assembly NationalInstruments.Restricted.VI.SourceModel</summary>
        protected override float CalculateWidth(bool includeUnusedTerminals)
        {
            // Width is at least 40, or the target's own width if that is larger. Eight is then
            // added, so a node with no target is 48 wide.
            float width = 40.0f;
            if (SelectedMethodCallTarget != null)
            {
                width = Math.Max(width, SelectedMethodCallTarget.GetSize(Node.Template).Width);
            }

            return (width + 8);
        }

        /// <summary>Method in assembly NationalInstruments.Restricted.VI.SourceModel</summary>
        protected override float CalculateHeight(bool includeUnusedTerminals)
        {
            // Height starts at 40, or the target's height if larger, plus 27. Without a target
            // that gives 67.
            float height = 40;
            if (SelectedMethodCallTarget != null)
            {
                height = Math.Max(height, SelectedMethodCallTarget.GetSize(Node.Template).Height);
            }
            
            height += 27;

            if (SelectedMethodCallTarget is IHostDspIntegrationNodeTarget)
            {
                // Add one for the error cluster
                int clockInputs = 1;
                // Each side counts its terminals plus one extra slot. The taller side, times the
                // small terminal size, sets a minimum height.
                int inputTerminalOffset = Node.Terminals.Count(t => t.Direction == Direction.Input) + clockInputs;
                int outputTerminalOffset = Node.Terminals.Count(t => t.Direction == Direction.Output) + clockInputs;

                height = Math.Max(height, Math.Max(inputTerminalOffset, outputTerminalOffset) * (TerminalHotspots.SmallTerminalSize));
            }
            else if (SelectedMethodCallTarget is IFpgaDspIntegrationNodeTarget)
            {
                int enableTerminals = 1;
                int outCompleteTerminals = 1;

                // For FPGA targets, all terminals plus one enable and one complete slot stack in a
                // single column to set the minimum height.
                height = Math.Max(height, (Node.Terminals.Count() + enableTerminals + outCompleteTerminals) * TerminalHotspots.SmallTerminalSize);
            }

            return height;
        }

        /// <summary>Method in assembly NationalInstruments.Restricted.VI.SourceModel</summary>
        protected override void PostLayoutMethodCall()
        {
            // The base layout runs first, so the fixed size below replaces whatever it computed.
            base.PostLayoutMethodCall();

            // only override these values if there is no valid IP attached
            if (!SelectedMethodCallTargetValid)
            {
                // When no valid target is attached, the node gets a fixed 58 by 77 size, whatever
                // the calculations above return.
                Node.Width = 58f;
                Node.Height = 77f;
            }
        }
    }
}
