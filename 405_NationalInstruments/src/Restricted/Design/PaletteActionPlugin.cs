using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Search;
using NationalInstruments.Shell;

// Written new (declared in no part): the base of the hit actions of the palette searches (334's local palette and
// unified search pane plug-ins), from their overrides and from the palette search, which opens a hit with the
// palette item it stands for attached to the open options.
namespace NationalInstruments.Restricted.Design
{
    /// <summary>
    /// Opens the hits of a palette search: opening a hit places the palette item it stands for (the item attached to
    /// the options the hit is opened with), as a click on the item in the palette does.
    /// </summary>
    public abstract class PaletteActionPlugin : HitActions
    {
        /// <summary>Gets or sets the composition host.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>Gets the name of the search the hits come from (the local palette's or the search pane's).</summary>
        protected abstract string SearchSource { get; }

        /// <summary>Gets the clipboard format of the merge scripts the active editor takes; none by default.</summary>
        public virtual string ClipboardDataFormat => string.Empty;

        /// <summary>Gets the identifier of the palette searched; none by default.</summary>
        public virtual string PaletteIdentifier => string.Empty;

        /// <inheritdoc />
        public override Task HitOpenAsync(IHit hit, OpenHitOptions options)
        {
            var paletteItem = options?.QueryService<IPaletteItemViewModel>().FirstOrDefault();
            return paletteItem != null ? paletteItem.StartDraggingAsync(true) : HitOpenAsync(hit);
        }

        /// <inheritdoc />
        public override void HitSelect(IHit hit)
        {
            PaletteItemOf(hit)?.StartDraggingAsync(true).IgnoreAwait();
        }

        /// <inheritdoc />
        public override void HitDrag(IHit hit, PlatformVisual dragSource, OpenHitOptions options)
        {
            (options?.QueryService<IPaletteItemViewModel>().FirstOrDefault() ?? PaletteItemOf(hit))?.StartDraggingAsync(false).IgnoreAwait();
        }

        /// <summary>
        /// Gets the palette item a hit stands for: the item of the hit's palette (its "groupId") with the hit's target
        /// as unique id, in the docked palette of the active editor that shows the hit's palette; null when none does.
        /// </summary>
        /// <param name="hit">The hit.</param>
        /// <returns>The palette item, or null.</returns>
        protected IPaletteItemViewModel PaletteItemOf(IHit hit)
        {
            object paletteIdentifier;
            object groupId;
            hit.Properties.TryGetValue(FieldName.PaletteIdentifier, out paletteIdentifier);
            hit.Properties.TryGetValue("groupId", out groupId);
            var editors = DocumentEditSite.GuessEditSite(Host)?.EditControl?.ContainedEditControls ?? Enumerable.Empty<DocumentEditControl>();
            var editor = editors.FirstOrDefault(candidate => paletteIdentifier == null || candidate.EditorInfo?.PaletteIdentifier == paletteIdentifier as string);
            return editor?.Designer?.ViewModel?.DockedPaletteViewModel?.GetPaletteItemViewModelFromUniqueId(groupId as string, hit.Target as string);
        }
    }
}
