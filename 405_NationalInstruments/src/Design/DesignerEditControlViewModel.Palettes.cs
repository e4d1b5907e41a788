using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

// Written new (members declared in no part): the designer's editing roots and their palettes, from their users (the
// docked palette and palette control view models, the context palettes, 309's context palette helper).
namespace NationalInstruments.Design
{
    /// <summary>The view model of a designer: its editing roots and their palettes.</summary>
    public partial class DesignerEditControlViewModel : IViewModel
    {
        /// <inheritdoc />
        object IViewModel.Model => Definition;

        /// <summary>Gets the designer's view: its edit panel (341's diagram view models dispatch on it).</summary>
        public PlatformVisual View => EditPanel;

        /// <inheritdoc />
        IViewModel IViewModel.ParentViewModel => null;

        /// <summary>Gets the roots the designer edits (the definition it shows), each with the envoy whose keywords
        /// choose its palette and the view model that renders it.</summary>
        public ObservableCollection<EditingRootContext> EditingRoots { get; } = new ObservableCollection<EditingRootContext>();

        /// <summary>Gets the view model of the definition the designer shows, or null.</summary>
        public IElementViewModel RootViewModel => Definition == null ? null : FindOrCreateViewModelForModel(this, Definition);

        /// <summary>Gets the view model of the designer's edit control.</summary>
        public DocumentEditControlViewModel DocumentEditControlViewModel => EditControl?.ViewModel;

        /// <summary>Gets the view model of the edit control's docked palette, or null.</summary>
        public IPaletteViewModel DockedPaletteViewModel => EditControl?.DockedPaletteControl?.ViewModel as IPaletteViewModel;

        /// <summary>Gets the editor's palettes of the editing roots, each once.</summary>
        /// <returns>The palettes.</returns>
        public IEnumerable<Palette> GetPalettes()
        {
            return GetPalettes(null, null).Select(entry => entry.Value).Where(palette => palette != null).Distinct().ToList();
        }

        /// <summary>
        /// Gets the palette of each editing root: the palette of <paramref name="paletteIdentifier"/> (null: the
        /// editor's) for the root's envoy, chosen by the envoy's keywords and <paramref name="bindingKeywords"/>.
        /// </summary>
        /// <param name="paletteIdentifier">The identifier of the palette, or null for the editor's.</param>
        /// <param name="bindingKeywords">More keywords that choose the palette's loaders.</param>
        /// <returns>The palettes by editing root; none without a palette controller or identifier.</returns>
        public IEnumerable<KeyValuePair<EditingRootContext, Palette>> GetPalettes(string paletteIdentifier, IEnumerable<string> bindingKeywords)
        {
            var identifier = paletteIdentifier ?? EditControl?.EditorInfo?.PaletteIdentifier;
            var host = EditSite?.Host ?? Definition?.Host;
            var controller = host == null || host.IsDisposed ? null : host.GetSharedExportedValue<PaletteController>();
            if (controller == null || identifier == null)
            {
                return Enumerable.Empty<KeyValuePair<EditingRootContext, Palette>>();
            }
            var extraKeywords = (bindingKeywords ?? Enumerable.Empty<string>()).Select(keyword => BindingKeyword.Parse(keyword)).ToList();
            return EditingRoots
                .Select(root => new KeyValuePair<EditingRootContext, Palette>(root, controller.GetPalette(root.AssociatedEnvoy, identifier,
                    extraKeywords.Count == 0 ? null : (root.AssociatedEnvoy?.FullBindingKeywords ?? Enumerable.Empty<BindingKeyword>()).Concat(extraKeywords).ToList())))
                .ToList();
        }

        /// <summary>The designer edits one root, its definition: the editing roots follow it (the root's view model is
        /// made when it is first asked for).</summary>
        private void UpdateEditingRoots()
        {
            var envoy = _definition?.ReferencingEnvoy ?? EditControl?.EditorInfo?.Document?.Envoy;
            if (_definition == _editingRootDefinition && envoy == EditingRoots.FirstOrDefault()?.AssociatedEnvoy)
            {
                return;
            }
            _editingRootDefinition = _definition;
            EditingRoots.Clear();
            if (_definition != null)
            {
                EditingRoots.Add(new EditingRootContext(envoy, () => RootViewModel));
            }
        }

        private Definition _editingRootDefinition;
    }
}
