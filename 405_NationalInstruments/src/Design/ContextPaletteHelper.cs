using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the context palettes' lookups of palette items, from their users (the context
// palette view models of this folder, the favorites, 238's diagram control).
namespace NationalInstruments.Design
{
    /// <summary>
    /// Helpers of the context palette.
    /// </summary>
    public static partial class ContextPaletteHelper
    {
        /// <summary>
        /// Gets what finds the palette item of a unique identifier in the palettes of an edit control's designer (its
        /// editing roots' palettes, else the editor's palette); the item is made under no parent, or null when none has
        /// that identifier.
        /// </summary>
        /// <param name="documentEditControl">The edit control.</param>
        /// <returns>The lookup.</returns>
        public static Func<string, IPaletteItemViewModel> GetIdToPaletteItemConverter(DocumentEditControl documentEditControl)
            => GetIdToPaletteItem(documentEditControl);

        /// <summary>
        /// Gets the palette item of the node a view model stands at (its element, else the owner of its terminal), found in
        /// the edit control's palettes (<see cref="GetIdToPaletteItemConverter"/>) by the identifier of the node's palette
        /// leaf: a method call's is its target's (<see cref="PaletteElement.CreateQualifiedNameIdentifier"/>). Null for
        /// another node, or when no palette item places it (309's context palette puts it first).
        /// </summary>
        /// <param name="connectedObject">The view model.</param>
        /// <returns>The palette item, or null.</returns>
        public static IPaletteItemViewModel GetNodeParentFromPalette(ElementViewModel connectedObject)
        {
            var element = connectedObject?.Element;
            var node = element as Node ?? (element as Terminal)?.Owner as Node;
            var target = (node as MethodCall)?.Target;
            return target == null ? null : GetIdToPaletteItem(connectedObject.DocumentEditor)(PaletteElement.CreateQualifiedNameIdentifier(target));
        }

        private static Func<string, IPaletteItemViewModel> GetIdToPaletteItem(DocumentEditControl documentEditControl)
        {
            return uniqueId =>
            {
                if (string.IsNullOrEmpty(uniqueId) || documentEditControl == null)
                {
                    return null;
                }
                var designer = documentEditControl.Designer?.ViewModel;
                foreach (var root in GetEditingRootPalettes(designer, documentEditControl, null))
                {
                    var element = root.Value.GetPaletteElement(uniqueId);
                    if (element != null)
                    {
                        return ContextPaletteItemViewModel.Create(element, root.Key.RenderingViewModel, designer, null, documentEditControl.EditSite?.Host);
                    }
                }
                return null;
            };
        }

        /// <summary>
        /// Gets the items of the root palettes of a designer's editing root of a model of computation (all its editing
        /// roots when no name is given), made under <paramref name="parent"/>.
        /// </summary>
        /// <param name="designer">The designer.</param>
        /// <param name="paletteController">The palettes.</param>
        /// <param name="mocName">The name of the model of computation, or null.</param>
        /// <param name="parent">The item the items are made under.</param>
        /// <returns>The items.</returns>
        public static IEnumerable<IPaletteItemViewModel> GetRootPalettes(DesignerEditControlViewModel designer, PaletteController paletteController, string mocName, IPaletteItemViewModel parent)
        {
            if (designer == null)
            {
                return Enumerable.Empty<IPaletteItemViewModel>();
            }
            var host = paletteController?.Host ?? designer.EditSite?.Host;
            return GetEditingRootPalettes(designer, designer.EditControl, mocName, paletteController)
                .SelectMany(root => root.Value.TopElement.Elements
                    .Select(element => (IPaletteItemViewModel)ContextPaletteItemViewModel.Create(element, root.Key.RenderingViewModel, designer, parent, host)))
                .Where(item => item != null)
                .ToList();
        }

        /// <summary>
        /// Gets the palettes that offer what can replace an element: the root palettes of the designer's editing root of
        /// the element's model of computation (any item of them can take the element's place), made under
        /// <paramref name="parent"/>.
        /// </summary>
        /// <param name="target">The view model of the element replaced.</param>
        /// <param name="designer">The designer.</param>
        /// <param name="paletteController">The palettes.</param>
        /// <param name="mocName">The name of the model of computation, or null.</param>
        /// <param name="parent">The item the items are made under.</param>
        /// <returns>The items.</returns>
        public static IEnumerable<IPaletteItemViewModel> GetReplacementRootPalettes(ElementViewModel target, DesignerEditControlViewModel designer, PaletteController paletteController, string mocName, IPaletteItemViewModel parent)
        {
            return GetRootPalettes(designer ?? target?.EditControl, paletteController, mocName, parent);
        }

        /// <summary>The palette of each editing root of the designer (of the model of computation named, when a name is
        /// given); an edit control with no editing root gives the editor's palette for its document.</summary>
        private static IEnumerable<KeyValuePair<EditingRootContext, Palette>> GetEditingRootPalettes(DesignerEditControlViewModel designer, DocumentEditControl documentEditControl, string mocName, PaletteController paletteController = null)
        {
            var paletteIdentifier = documentEditControl?.EditorInfo?.PaletteIdentifier;
            var controller = paletteController ?? documentEditControl?.EditSite?.Host?.GetSharedExportedValue<PaletteController>();
            if (controller == null || paletteIdentifier == null)
            {
                yield break;
            }
            var roots = designer?.EditingRoots.Where(root => string.IsNullOrEmpty(mocName)
                || mocName == root.RenderingViewModel?.TryFindResource(MocResourceNames.MocIdentifier) as string).ToList()
                ?? new List<EditingRootContext>();
            if (roots.Count == 0)
            {
                var envoy = documentEditControl.EditorInfo.Document?.Envoy;
                yield return new KeyValuePair<EditingRootContext, Palette>(new EditingRootContext(envoy, designer?.RootViewModel), controller.GetPalette(envoy, paletteIdentifier, null));
                yield break;
            }
            foreach (var root in roots)
            {
                yield return new KeyValuePair<EditingRootContext, Palette>(root, controller.GetPalette(root.AssociatedEnvoy, paletteIdentifier, null));
            }
        }

        /// <summary>
        /// Opens the context palette of a content provider for a view model, under a title, in a popup of the view
        /// model's edit site below its view (the designer's panel for a view model without a view).
        /// </summary>
        /// <param name="contentProvider">The provider of the palette's content.</param>
        /// <param name="viewModel">The view model the palette is for.</param>
        /// <param name="title">The palette's title.</param>
        /// <returns>The palette window in the popup (its parent is the popup); an empty visual when the view model is in no edit site.</returns>
        public static PlatformVisual OpenContextPaletteForViewModel(this IContextPaletteContentProvider contentProvider, ElementViewModel viewModel, string title)
        {
            var editSite = viewModel?.EditSite;
            if (editSite == null)
            {
                return default(PlatformVisual);
            }
            var window = new DesignerContextPaletteWindow(viewModel, contentProvider, viewModel.DocumentEditor as IDocumentContextPaletteProvider, viewModel.DocumentEditor, UIPosition.InvalidPosition);
            window.ViewModel.WindowTitle = title;
            var content = new PlatformVisual(window);
            var target = viewModel.View.IsEmpty ? viewModel.EditControl.View : viewModel.View;
            editSite.OpenPopup(content, target, Placement.Bottom);
            return content;
        }
    }
}
