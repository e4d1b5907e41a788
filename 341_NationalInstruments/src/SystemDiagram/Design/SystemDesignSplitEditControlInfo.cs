using System;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Split edit control info for the system design document, which starts in full view without an active cue.
    /// </summary>
    internal sealed class SystemDesignSplitEditControlInfo : SplitEditControlInfo
    {
        /// <summary>
        /// Initializes a new instance of the SystemDesignSplitEditControlInfo class.
        /// </summary>
        /// <param name="uniqueId">Unique id of the control info.</param>
        /// <param name="document">The edited document.</param>
        /// <param name="rootElement">The root element.</param>
        /// <param name="determineRootElement">Determines the root element.</param>
        /// <param name="firstControlInfo">Info of the first control.</param>
        /// <param name="secondControlInfo">Info of the second control.</param>
        public SystemDesignSplitEditControlInfo(
            string uniqueId,
            Document document,
            Element rootElement,
            Func<Element> determineRootElement,
            IDocumentEditControlInfo firstControlInfo,
            IDocumentEditControlInfo secondControlInfo)
            : base(uniqueId, document, rootElement, determineRootElement, firstControlInfo, secondControlInfo)
        {
            // The document opens in full view and without an active cue, unlike the base split
            // control.
            StartInFull = true;
            ShowActiveCue = false;
        }

        /// <summary>
        /// Determines whether the given element is edited by this control.
        /// </summary>
        /// <param name="element">The element to check.</param>
        /// <returns>True if the element is edited here; otherwise, false.</returns>
        public override bool EditsModelElement(Element element)
        {
            // System model content, system document content and cable wires are edited here;
            // anything else is left to the base class.
            return element is ISystemModelContent
                || element is ISystemDocumentContent
                || element is CableWire
                || base.EditsModelElement(element);
        }
    }
}
