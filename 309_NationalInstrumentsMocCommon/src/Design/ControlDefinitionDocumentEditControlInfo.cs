using System;

using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Editor Metadata info for ControlDefinitionDocumentEditControl.
    /// </summary>
    public class ControlDefinitionDocumentEditControlInfo :
        PanelDocumentEditControlInfo<DocumentEditControlViewModel, ControlDefinitionDocumentEditControl>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ControlDefinitionDocumentEditControlInfo(
            string uniqueId,
            Document document,
            Element rootElement,
            Func<NationalInstruments.SourceModel.Element> determineRootElement,
            string name,
            string paletteIdentifier,
            string largeImagePath,
            string mediumImagePath,
            string smallImagePath) :
            base(uniqueId,
            document,
            rootElement,
            determineRootElement,
            name,
            paletteIdentifier,
            largeImagePath,
            mediumImagePath,
            smallImagePath)
        {
            // do nothing
        }
    }
}
