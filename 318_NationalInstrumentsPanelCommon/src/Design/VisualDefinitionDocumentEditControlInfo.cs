using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Minimal implementation of <see cref="DocumentEditControlInfo"/> for a
    /// document that shows a <see cref="VisualDefinitionDocumentEditControl"/>.
    /// Can be subclassed to be tied to specific classes.
    /// </summary>
    public class VisualDefinitionDocumentEditControlInfo<TViewModel, T> : PanelDocumentEditControlInfo<TViewModel, T>
        where TViewModel : VisualDefinitionDocumentEditControlViewModel, new()
        where T : VisualDefinitionDocumentEditControl, new()
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VisualDefinitionDocumentEditControlInfo{TViewModel, T}" /> class.
        /// </summary>
        /// <param name="uniqueId">The unique identifier.</param>
        /// <param name="document">The document.</param>
        /// <param name="name">The name.</param>
        /// <param name="largeImagePath">The large image path.</param>
        /// <param name="mediumImagePath">The medium image path.</param>
        /// <param name="smallImagePath">The small image path.</param>
        public VisualDefinitionDocumentEditControlInfo(string uniqueId, VisualDefinitionDocument document,
            string name, string largeImagePath,
            string mediumImagePath, string smallImagePath)
            : base(uniqueId, document, document.ControlPanel, null, name, null, largeImagePath, mediumImagePath,
                       smallImagePath)
        {
        }

        /// <inheritdoc />
        public override string ClipboardDataFormat
        {
            get
            {
                // A format set explicitly through the setter takes precedence over the panel-kind
                // default.
                string dataFormat = base.ClipboardDataFormat;
                if (!string.IsNullOrEmpty(dataFormat))
                {
                    return dataFormat;
                }
                // With no explicit format, HTML panels and ordinary panels get different clipboard
                // formats, so content copied from one kind is not offered as the other kind's
                // format.
                return ((VisualDefinitionDocument)Document).IsHtmlPanel ? VisualDefinitionDocumentEditControl.HtmlClipboardDataFormat : VisualDefinitionDocumentEditControl.ClipboardDataFormat;
            }
            // Setting null or empty brings back the panel-kind default on the next read.
            set { base.ClipboardDataFormat = value; }
        }

        /// <inheritdoc />
        public override string PaletteIdentifier => ((VisualDefinitionDocument)Document).IsHtmlPanel ? VisualDefinitionDocumentEditControl.HtmlPaletteIdentifier : VisualDefinitionDocumentEditControl.PaletteIdentifier;

        /// <inheritdoc/>
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            // This is an iterator, so IsHtmlPanel is read when the sequence is enumerated, not
            // when the property is read.
            get
            {
                // HTML panels expose only the single HTML control keyword; none of the base
                // keywords are included for them.
                if (((VisualDefinitionDocument)Document).IsHtmlPanel)
                {
                    yield return new BindingKeyword(HtmlPanelDocumentEditControlSupprt.HtmlPanelBindingKeyword);
                }
                else
                {
                    // Ordinary panels pass the base keywords through unchanged.
                    foreach (BindingKeyword uiKeyword in base.BindingKeywords)
                    {
                        yield return uiKeyword;
                    }
                }
            }
        }
    }
}
