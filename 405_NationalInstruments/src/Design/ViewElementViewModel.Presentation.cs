using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: what a view element shows and offers in its designer, which the diagram's view models of 309 (the
    // literals, docked constants, placeholder nodes), 341, 258 and 267 override: the content of its view, the images drawn
    // for it, its resize edges and its context palette.
    public partial class ViewElementViewModel : IResizableItem
    {
        /// <summary>Gets the content shown inside the element's view: none by default.</summary>
        public virtual object Content => null;

        /// <summary>Gets the image drawn behind the element: none by default.</summary>
        public virtual NineGridData BackgroundImageData => null;

        /// <summary>Gets the images of the element's icon: none by default.</summary>
        public virtual IEnumerable<NineGridData> IconData => Enumerable.Empty<NineGridData>();

        /// <summary>Gets the image drawn over the element: none by default.</summary>
        public virtual NineGridData ForegroundImageData => null;

        /// <summary>Gets what the designer draws for the element, back to front: its background, its icon and its
        /// foreground.</summary>
        public virtual IEnumerable<RenderData> RenderData
        {
            get
            {
                if (BackgroundImageData != null)
                {
                    yield return BackgroundImageData;
                }
                foreach (var icon in IconData)
                {
                    yield return icon;
                }
                if (ForegroundImageData != null)
                {
                    yield return ForegroundImageData;
                }
            }
        }

        /// <summary>Gets the edges and corners by which the element may be resized: by default those its element's
        /// resizable item gives, else none.</summary>
        public virtual ResizeDirections ResizeDirections => Element?.QueryService<IResizableItem>().FirstOrDefault()?.ResizeDirections ?? ResizeDirections.None;

        /// <summary>Gets the kind of the context palette opened on the element: an element's.</summary>
        public virtual ContextPaletteType PaletteType => ContextPaletteType.Element;

        /// <summary>Gets the items of the context palette opened on the element: none by default.</summary>
        public virtual IEnumerable<IPaletteItemViewModel> ContextPaletteElements => Enumerable.Empty<IPaletteItemViewModel>();

        /// <summary>Drops a palette item on the element; by default the element takes none.</summary>
        /// <param name="paletteViewModel">The item dropped.</param>
        /// <param name="position">Where.</param>
        /// <returns>Whether the element took the item.</returns>
        public virtual Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position)
        {
            return Task.FromResult(false);
        }

        /// <summary>Makes the element's view: by default a presenter of <see cref="Content"/> with the view model as its
        /// data context.</summary>
        /// <param name="parent">The parent's view.</param>
        /// <returns>The view.</returns>
        protected virtual PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new PlatformVisual(new ContentPresenter { Content = Content, DataContext = this });
        }

        /// <summary>Makes the visual that the application's resources give a model's type (a data template keyed by the
        /// type or one of its base types), with the view model as its data context; an empty visual when none is
        /// registered (341's document view models fall back to a plain control then).</summary>
        /// <param name="model">The model.</param>
        /// <returns>The visual, or an empty one.</returns>
        protected PlatformVisual CreateVisualForModel(Element model)
        {
            var resources = System.Windows.Application.Current;
            for (var type = model?.GetType(); type != null && resources != null; type = type.BaseType)
            {
                if (resources.TryFindResource(new System.Windows.DataTemplateKey(type)) is System.Windows.DataTemplate template
                    && template.LoadContent() is System.Windows.FrameworkElement visual)
                {
                    visual.DataContext = this;
                    return new PlatformVisual(visual);
                }
            }
            return PlatformVisual.NullVisual;
        }
    }
}
