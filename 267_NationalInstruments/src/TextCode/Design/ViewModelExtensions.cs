using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// Extension methods on the various view models in the text code editor assembly
    /// </summary>
    public static class ViewModelExtensions
    {
        /// <summary>
        /// Returns true if the font family is monospace
        /// </summary>
        /// <param name="fontFamily">The font family to inspect</param>
        /// <returns>True, if the characters in the font have the same widths</returns>
        public static bool IsMonospace(this FontFamily fontFamily)
        {
            // Only the family source name is carried over; style, weight and stretch take their
            // defaults, so the measurement uses the regular face.
            Typeface typeface = new Typeface(fontFamily.Source);

            // FormattedText allows for more advanced text parameters to be used. IdealForm uses the same kind of drawing
            // the editor uses.
            FormattedText wideCharFormatted = new FormattedText(
                    "W",                        //Character to measure
                    CultureInfo.InvariantCulture,
                    FlowDirection.RightToLeft,
                    typeface,
                    24,                         //Font Size
                    Brushes.Black,              //Brush for font
                    null,
                    TextFormattingMode.Ideal);

            // Width at size 24 in device-independent units; both measurements use the same size,
            // typeface and formatting mode so that only the character differs.
            double wideCharWidth = wideCharFormatted.Width; //Width of character based on font

            //Same as above but using a narrow character
            FormattedText narrowCharFormatted = new FormattedText(
                    "I",
                    CultureInfo.InvariantCulture,
                    FlowDirection.RightToLeft,
                    typeface,
                    24,
                    Brushes.Black,
                    null,
                    TextFormattingMode.Ideal);

            double narrowCharWidth = narrowCharFormatted.Width;

            // The tolerance is near the smallest positive double, so this is effectively exact
            // equality: a font counts as monospace only when "W" and "I" lay out to the same width
            // at size 24.
            return Math.Abs(narrowCharWidth - wideCharWidth) < 1e-323;
        }

        /// <summary>
        /// Gets the selection in the text code editor within the active edit site.
        /// </summary>
        /// <param name="host">The host node of the composition.</param>
        /// <returns>The selection in the text code editor</returns>
        internal static IEnumerable<IViewModel> GetActiveSelection(this ICompositionHost host)
        {
            DocumentEditSite documentEditSite = DocumentEditSite.GuessEditSite(host);
            if (documentEditSite != null)
            {
                return documentEditSite.ActiveSelection;
            }
            return Enumerable.Empty<IViewModel>();
        }

        /// <summary>
        /// Gets the INodeDocumentCommandsViewModel for the current active selection.
        /// </summary>
        /// <param name="selection">The current selection or null</param>
        /// <param name="host">The host from which to get services.</param>
        /// <param name="single">If true, return null if there is more than one selected node document command view model.</param>
        /// <returns>An IEnumerable of INodeDocumentCommandsViewModel for all the selected view models that are TextNodeViewModels</returns>
        internal static INodeDocumentCommandsViewModel GetNodeDocumentCommandsViewModel(this IEnumerable<IViewModel> selection, ICompositionHost host, bool single)
        {
            // A null selection means the caller wants the edit site's active selection; an
            // explicit empty selection is kept as it is.
            IEnumerable<IViewModel> currentSelection = selection ?? GetActiveSelection(host);

            INodeDocumentCommandsViewModel nodeDocumentCommandsViewModel = null;

            // If there is no selection or there are no TextNodeViewModels in the selection, use the
            // TextCodeDocumentViewModel instead.
            if (!currentSelection.Any())
            {
                // Only an empty selection falls back to the document view model. A non-empty
                // selection with no text nodes returns null below and never reaches this fallback.
                nodeDocumentCommandsViewModel = GetTextCodeDocumentViewModel(host);
                if (nodeDocumentCommandsViewModel != null)
                {
                    return nodeDocumentCommandsViewModel;
                }
            }

            // Only return commands if there is at least one TextNodeViewModel selected.
            IEnumerable<TextNodeViewModel> textNodes = currentSelection.OfType<TextNodeViewModel>();
            if (!textNodes.Any())
            {
                return null;
            }

            // With single set, a selection holding two or more TextNodeViewModels yields null
            // rather than picking one of them.
            if (single && (!textNodes.HasExactly(1)))
            {
                return null;
            }

            // Use the first selected node view model even if there are multiple textnodeview models.
            nodeDocumentCommandsViewModel = textNodes.First();
            return nodeDocumentCommandsViewModel;
        }

        /// <summary>
        /// Yields all the INodeDocumentCommandsViewModels for the selected view models ordered sequentially in the order given by the selection.
        /// </summary>
        /// <param name="host">The host from which to get services.</param>
        /// <returns>An IEnumerable of all the selected TextNodeViewModels and the TextCodeDocumentViewModel, with the latter being used when the active selection contains no TextNodeViewModels</returns>
        internal static IEnumerable<INodeDocumentCommandsViewModel> GetNodeDocumentCommandsViewModels(this ICompositionHost host)
        {
            var currentSelection = GetActiveSelection(host);
            // Unlike the single-result lookup, this yields nothing at all when the selection is
            // non-empty but holds no TextNodeViewModel.
            if (currentSelection == null || !currentSelection.Any())
            {
                var nodeDocumentCommandsViewModel = GetTextCodeDocumentViewModel(host);
                if (nodeDocumentCommandsViewModel != null)
                {
                    yield return nodeDocumentCommandsViewModel;
                }
            }
            else
            {
                var textNodes = currentSelection.OfType<TextNodeViewModel>();
                // Enumeration is lazy, so the selection is read only when the caller iterates, and
                // it is read again on every iteration.
                foreach (var textNodeViewModel in textNodes)
                {
                    yield return textNodeViewModel;
                }
            }
        }

        /// <summary>
        /// Gets the FindViewModel for the current active selection
        /// </summary>
        /// <param name="host">The host from which to get services.</param>
        /// <returns>The FindViewModel for the current active selection.</returns>
        internal static FindViewModel GetCurrentFindViewModel(this ICompositionHost host)
        {
            bool single = true;
            // Requests exactly one node, so a multi-node selection gives no find view model.
            var selection = GetNodeDocumentCommandsViewModel(null, host, single);
            if (selection == null)
            {
                return null;
            }
            return selection.FindViewModel;
        }

        /// <summary>
        /// Gets the INodeDocumentCommandsViewModel for the TextCodeDocumentViewModel always.
        /// </summary>
        /// <param name="host">The host from which to get services.</param>
        /// <returns>
        /// The INodeDocumentCommandsViewModel for the TextCodeDocumentViewModel
        /// </returns>
        public static TextCodeDocumentViewModel GetTextCodeDocumentViewModel(ICompositionHost host)
        {
            var documentEditSite = DocumentEditSite.GuessEditSite(host);
            if (documentEditSite == null)
            {
                return null;
            }

            // Returns null when the active editor is some other kind of editor, not only when
            // there is no edit site.
            var textCodeDocumentEditControl = documentEditSite.ActiveDocumentEditor as TextCodeDocumentEditControl;
            if (textCodeDocumentEditControl == null)
            {
                return null;
            }
            return textCodeDocumentEditControl.TextCodeDocumentViewModel;
        }

        /// <summary>
        /// Gets the selected IEditorView for the V7 selection
        /// </summary>
        /// <param name="host">The host from which to get services.</param>
        /// <returns>The IEditorView for the active selection.</returns>
        internal static IEditorView GetActiveEditorView(this ICompositionHost host)
        {
            bool single = true;
            // Requests exactly one node, so a multi-node selection gives no editor view.
            var selection = GetNodeDocumentCommandsViewModel(null, host, single);
            if (selection == null)
            {
                return null;
            }
            return selection.ActiveEditorView;
        }

        /// <summary>
        /// Gets the selected TextCodeNodeDocumentViewModel for the active selection
        /// </summary>
        /// <param name="host">The host from which to get services.</param>
        /// <returns>The TextCodeNodeDocumentViewModel for the active selection.</returns>
        internal static TextCodeNodeDocumentViewModel GetTextCodeNodeDocumentViewModel(this ICompositionHost host)
        {
            bool single = true;
            // Requests exactly one node, so a multi-node selection gives no node document view
            // model.
            var selection = GetNodeDocumentCommandsViewModel(null, host, single);
            if (selection == null)
            {
                return null;
            }
            return selection.TextCodeNodeDocumentViewModel;
        }

        /// <summary>
        /// Attempts to get the TextCodeNodeDocument for a given ITextCodeLanguageProvider.
        /// </summary>
        /// <param name="textCodeLanguageProvider">The text code language provider.</param>
        /// <returns>
        /// A TextCodeDocumentViewModel if applicable, otherwise null.
        /// </returns>
        /// <remarks>
        /// There's always the risk that a consumer of ITextCodeLanguageProvider will try to find its
        /// corresponding view model during ProjectFile deserialization. This method will
        /// fail to return a correct TextCodeNodeDocumentViewModel during ProjectFile
        /// deserialization because the ViewElements haven't been completely initialized
        /// upon that operation. To avoid that risk, consumers should use this method
        /// to get the TextCodeNodeDocumentViewModel which will fail if an owner isn't set on the
        /// element.
        /// </remarks>
        internal static TextCodeNodeDocumentViewModel TryGetTextCodeNodeDocumentViewModel(this ITextCodeLanguageProvider textCodeLanguageProvider)
        {
            // A node is resolved through its own view model on the diagram, while a definition is
            // resolved through the active document's view model. Any other provider, or one
            // without a host, gives null.
            var node = textCodeLanguageProvider as TextCodeNode;
            if (node != null && (node.Host != null))
            {
                // A missing edit site, active editor or designer all give null.
                var diagram = DocumentEditSite.GuessEditSite(node.Host)?.ActiveDocumentEditor?.Designer;
                if (diagram == null)
                {
                    return null;
                }
                var textNodeViewModel = diagram.ViewModel.TryGetViewModelForModel(node) as TextNodeViewModel;
                if (textNodeViewModel == null)
                {
                    return null;
                }
                return textNodeViewModel.TextCodeNodeDocumentViewModel;
            }
            var definition = textCodeLanguageProvider as TextCodeDefinition;
            if (definition != null && (definition.Host != null))
            {
                var nodeDocumentViewModel = GetTextCodeDocumentViewModel(definition.Host);
                if (nodeDocumentViewModel == null)
                {
                    return null;
                }
                return nodeDocumentViewModel.TextCodeNodeDocumentViewModel;
            }
            return null;
        }
    }
}
