using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using SystemDiagramFeatureToggles = NationalInstruments.SourceModel.SystemDiagramFeatureToggles;
using System;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// The <see cref="SystemDesignSplitEditControlInfo"/> allows for a System Diagram split view document to be created.
    /// </summary>
    internal class SystemDesignSplitEditControlInfo : SplitEditControlInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDesignSplitEditControlInfo"/> class.
        /// For help on overriding, see <see cref="SplitEditControlInfo"/>.
        /// </summary>
        /// <param name="uniqueId">A unique string identifier.</param>
        /// <param name="document">The <see cref="Document"/>.</param>
        /// <param name="rootElement">The top-level <see cref="Element"/> this <see cref="IDocumentEditControlInfo"/> edits.</param>
        /// <param name="determineRootElement">A function that determines which <see cref="Element"/> will be the root element being edited by this <see cref="IDocumentEditControlInfo"/>.
        ///     <br/>This can (and often should) be computed lazily, on an as-needed basis for greater efficiency.
        ///     <br/>If this function is non-null, it will be used lazily when <see cref="RootElement"/> is requested.</param>
        /// <param name="firstControlInfo">The <see cref="IDocumentEditControlInfo" /> on the first side.</param>
        /// <param name="secondControlInfo">The <see cref="IDocumentEditControlInfo" /> on the second side.</param>
        public SystemDesignSplitEditControlInfo(
            string uniqueId,
            Document document,
            Element rootElement,
            Func<Element> determineRootElement,
            IDocumentEditControlInfo firstControlInfo,
            IDocumentEditControlInfo secondControlInfo)
            : base(uniqueId, document, rootElement, determineRootElement, firstControlInfo, secondControlInfo)
        {
            // With the improved view-switching toggle on, the split view starts in full instead of
            // split and hides the active-side cue. With it off, the base defaults stay.
            if (SystemDiagramFeatureToggles.IsImproveViewSwitchingBehaviorEnabled)
            {
                StartInFull = true;
                ShowActiveCue = false;
            }
        }

        /// <summary>
        /// Claims system model content, system document content and cable wires in addition to
        /// whatever the base class edits, so this view handles these elements as well.
        /// </summary>
        public override bool EditsModelElement(Element element)
        {
            return element is ISystemModelContent
                || element is ISystemDocumentContent
                || element is CableWire
                || base.EditsModelElement(element);
        }
    }
}
