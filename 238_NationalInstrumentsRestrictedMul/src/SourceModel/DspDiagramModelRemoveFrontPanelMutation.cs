using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    #region Interface

    /// <summary>
    /// The mutation that modifies the front panel model member of the diagram by removing the old front panel
    /// </summary>
    public class DspDiagramModelRemoveFrontPanelMutation : ForwardMutation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="version">The version string for which this mutation applies</param>
        /// <param name="dateAdded">The date and time this mutation was added to product source</param>
        public DspDiagramModelRemoveFrontPanelMutation(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        #endregion

        #region ForwardMutation Overriden Abstract Methods

        /// <summary>
        /// Called to mutate to the forward version of the source model.  This will remove all the front panels from all LVDspDiagramModel instances.
        /// <see cref="ForwardMutation.MutateForward"/>
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            var modifiedModel = false;
            // Only child elements are removed, so no namespaces are added.
            addedNamespaces = null;

            foreach (var containingNode in rootElement
                .DescendantsAndSelf(XName.Get("DspDiagramModel", Constants.DspDiagramDocument.Namespace)))
            {
                // Element() returns only the first matching child, so at most one old front panel
                // is removed per model.
                var containingFrontPanel = containingNode.Element(_oldFrontPanelXName);
                if (containingFrontPanel != null)
                {
                    containingFrontPanel.Remove();
                    modifiedModel = true;
                }
                // This check is independent of the one above: a model holding both kinds loses
                // both.
                var containingNativeFrontPanel = containingNode.Element(_newFrontPanelXName);
                if (containingNativeFrontPanel != null)
                {
                    containingNativeFrontPanel.Remove();
                    modifiedModel = true;
                }
            }
            return modifiedModel;
        }
        #endregion

        /// <summary>
        /// These element names live in the VI editor namespace, not the diagram namespace that the
        /// DspDiagramModel search uses.
        /// </summary>
        private static readonly XName _oldFrontPanelXName = XName.Get("CPFrontPanel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        private static readonly XName _newFrontPanelXName = XName.Get("NativeFrontPanel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
    }
}
