/*
 * Provides the shell document for a JavaScript library. It is exported as a non-shared
 * SourceFileDocument part that carries the JSLibrary feature-toggle metadata. It adds its own
 * binding keyword after those of ExternalLibraryDocument and always shows the editor switcher.
 * When asked for default editors, it builds a library table editor and an icon editor, and both
 * read Library cast to JSLibraryDefinition.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.LabVIEW.VireoTarget.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    /// <summary>
    /// Document class for a JSLibrary.
    /// </summary>
    [Export(typeof(SourceFileDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PartMetadata("RequiredFeatureToggle", "VireoTarget.FeatureToggle.JSLibrary")]
    public class JSLibraryDocument : ExternalLibraryDocument
    {
        /// <summary>
        /// The document identifier of a JavaScript library document.
        /// </summary>
        public const string JSLibraryDocumentIdentifier = "JSLibraryDocument";

        /// <summary>
        /// The JSLibraryDocument binding keyword.
        /// </summary>
        public static readonly BindingKeyword JSLibraryDocumentBindingKeyword = new BindingKeyword(JSLibraryDocumentIdentifier, "http://www.ni.com/JavaScriptLibrary");

        /// <inheritdoc />
        public override IEnumerable<BindingKeyword> BindingKeywords => base.BindingKeywords.Concat(EnumerableHelper.Repeat(JSLibraryDocumentBindingKeyword, 1));

        /// <inheritdoc />
        public override EditorSwitcherVisibility EditorSwitcherVisibility => EditorSwitcherVisibility.Visible;

        /// <summary>
        /// The message shown when the document's target does not support a JS library.
        /// </summary>
        protected virtual string UnsupportedTargetErrorMessage => LocalizedStrings.JSLibraryDocument_UnsupportedTarget;

        /// <summary>
        /// Yields the overlay help for this document.
        /// </summary>
        /// <returns>The overlay help for this document.</returns>
        public override IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // ToEnumerable wraps the single help entry, so callers always get a one-item sequence.
            // The help key is marked as not localized.
            return new DocumentOverlayHelpContent(
                OverlayHelpProviderVisualId.LibraryDocument,
                "NI.OverlayHelp:JSLIDocument".NotLocalized(),
                LocalizedStrings.JSLibraryDocument_DisplayName).ToEnumerable();
        }

        /// <inheritdoc/>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // This method is a lazy iterator, so Library is cast to JSLibraryDefinition only when
            // the sequence is enumerated, and it throws InvalidCastException at that point if the
            // library is another type. The editor is registered under the full type name of
            // JSLibraryDocumentEditor.
            var libDocEditorViewInfo = new JSLibraryDocumentEditorViewInfo<JSLibraryEditorViewModel, JSLibraryDocumentEditor>(
                typeof(JSLibraryDocumentEditor).FullName,
                this,
                (JSLibraryDefinition)Library,
                LocalizedStrings.JSLibraryDocument_LibraryEditorDisplayName,
                string.Empty,
                string.Empty,
                string.Empty);
            // This is set before yielding, so the consumer gets the info with the same clipboard
            // format the editor uses.
            libDocEditorViewInfo.ClipboardDataFormat = JSLibraryDocumentEditor.ClipboardDataFormat;
            yield return libDocEditorViewInfo;
            // The icon editor comes second, after the library editor, and edits the model of the
            // library's Icon.
            yield return NationalInstruments.Design.IconTemplateDocumentEditViewModel.CreateDefaultInfo(this, ((JSLibraryDefinition)Library).Icon.Model);
        }
    }
}
