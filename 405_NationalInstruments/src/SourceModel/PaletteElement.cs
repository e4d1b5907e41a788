using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How a palette category shows its elements.
    /// </summary>
    public enum PaletteViewStyle
    {
        /// <summary>The palette's own choice.</summary>
        Default,

        /// <summary>Icons only.</summary>
        Icon,

        /// <summary>Icons with their names.</summary>
        WithIconAndName,

        /// <summary>A list.</summary>
        List,

        /// <summary>A tree.</summary>
        Tree,

        /// <summary>The whole tree, expanded.</summary>
        FullTree,

        /// <summary>Images.</summary>
        Image,

        /// <summary>Large images.</summary>
        Large,

        /// <summary>As a leaf of its parent.</summary>
        Leaf,

        /// <summary>Within its parent's categorized view.</summary>
        ShowInCategorizedView,
    }

    /// <summary>
    /// An element of a palette: a category or an item.
    /// </summary>
    public abstract class PaletteElement
    {
        /// <summary>Initializes a new instance of the <see cref="PaletteElement"/> class.</summary>
        protected PaletteElement()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="PaletteElement"/> class.</summary>
        /// <param name="display">The name shown.</param>
        /// <param name="image">The path of its image.</param>
        /// <param name="uniqueId">Its unique identifier.</param>
        /// <param name="weight">Its weight (the order among its siblings).</param>
        protected PaletteElement(string display, string image, string uniqueId, double weight)
        {
            Display = display;
            Image = image;
            UniqueId = uniqueId;
            Weight = weight;
        }

        private string _display;

        /// <summary>Gets or sets the name shown; the palette's observers hear of a change.</summary>
        public virtual string Display
        {
            get
            {
                return _display;
            }

            set
            {
                if (_display != value)
                {
                    _display = value;
                    Palette?.NotificationManager.NotifyPropertyChanged(this, nameof(Display));
                }
            }
        }

        /// <summary>Gets or sets its image: the path of an image, or its render data in the form that is saved.</summary>
        public object Image { get; set; }

        /// <summary>Gets or sets its image as render data, for display.</summary>
        public RenderDataCollection Icon { get; set; }

        /// <summary>Gets or sets its short name (shown where the name shown is too long).</summary>
        public string ShortName { get; set; }

        /// <summary>Gets or sets its info tip.</summary>
        public virtual string InfoTip { get; set; }

        /// <summary>Gets or sets the link to its help.</summary>
        public string HelpLink { get; set; }

        /// <summary>Gets or sets what it drops: the merge script of its item.</summary>
        public virtual string Target { get; set; }

        /// <summary>Gets or sets how the docked palette shows it.</summary>
        public PaletteViewStyle DefaultPaletteViewStyleForDocked { get; set; }

        /// <summary>Gets or sets how the context palette shows it.</summary>
        public PaletteViewStyle DefaultPaletteViewStyleForContext { get; set; }

        /// <summary>Gets the other names it is found by in a search.</summary>
        public IList<string> Synonyms { get; private set; } = new List<string>();

        /// <summary>Removes its other names.</summary>
        public void ClearSynonyms()
        {
            Synonyms.Clear();
        }

        /// <summary>Adds other names it is found by.</summary>
        /// <param name="synonyms">The names.</param>
        public void AddSynonyms(IEnumerable<string> synonyms)
        {
            foreach (var synonym in synonyms)
            {
                Synonyms.Add(synonym);
            }
        }

        /// <summary>Gets or sets the unique identifier.</summary>
        public string UniqueId { get; set; }

        /// <summary>Makes the unique identifier of the palette item of a method target: its qualified name's parts
        /// joined by one colon, the form the test panel factories name their functions by and that 278's test panels
        /// split back into a name (a mode's id, <see cref="ModesHelpers.GetUniqueIdFromQualifiedName"/>, is read back as a
        /// qualified name instead).</summary>
        /// <param name="methodTarget">The method target.</param>
        /// <returns>The identifier.</returns>
        public static string CreateQualifiedNameIdentifier(QualifiedName methodTarget)
        {
            return methodTarget.ToString(":");
        }

        /// <summary>Gets or sets the identifier of the kind of element the item places (the same for every palette
        /// item that places it); shortcuts and favorites fall back on it.</summary>
        public string ElementId { get; set; }

        /// <summary>Gets or sets the weight: the order among its siblings.</summary>
        public double Weight { get; set; }

        /// <summary>Gets the category that holds the element.</summary>
        public PaletteElementCategory Parent { get; internal set; }

        /// <summary>Gets the palette of the element, or null when it is in none; a loader sets it on the category it
        /// hands its palette.</summary>
        public Palette Palette
        {
            get => Parent?.Palette ?? OwningPalette;
            set => OwningPalette = value;
        }

        internal Palette OwningPalette { get; set; }

        /// <summary>Gets the identifier of the element's type: the keyword that chooses the view model factory of
        /// its palette item (the element's class name unless a kind of element names its own).</summary>
        public virtual string PaletteElementTypeIdentifier => GetType().Name;

        /// <summary>Gets the number of items the element's palette item shows on its overlay (a category: its
        /// elements).</summary>
        public virtual int NumberOfElementsToDisplay => 0;

        private bool _displayNumberOfElements;

        /// <summary>Gets or sets whether the element's palette item shows <see cref="NumberOfElementsToDisplay"/> on its
        /// overlay; the palette's observers hear of a change.</summary>
        public virtual bool DisplayNumberOfElements
        {
            get { return _displayNumberOfElements; }
            set
            {
                if (_displayNumberOfElements != value)
                {
                    _displayNumberOfElements = value;
                    Notify(nameof(DisplayNumberOfElements));
                }
            }
        }

        private bool _visible = true;

        /// <summary>Gets or sets whether the element is shown in its palette (yes until hidden); a category's hidden elements
        /// get no palette item.</summary>
        public virtual bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                if (_visible != value)
                {
                    _visible = value;
                    Notify(nameof(Visible));
                }
            }
        }

        /// <summary>Gets or sets the path of the element's image (<see cref="Image"/> when it names one).</summary>
        public string ImagePath
        {
            get { return Image as string; }
            set { Image = value; }
        }

        /// <summary>Gets or sets the path of the image drawn behind the element's image.</summary>
        public string BackgroundImagePath { get; set; }

        /// <summary>Sets how the element and everything below it are shown, docked and in the context palette.</summary>
        /// <param name="style">The view style.</param>
        public void SetCurrentAndDescendantsDefaultView(PaletteViewStyle style)
        {
            foreach (var element in GetSelfAndDescendants())
            {
                element.DefaultPaletteViewStyleForDocked = style;
                element.DefaultPaletteViewStyleForContext = style;
            }
        }

        /// <summary>Tells the palette's observers that whether the element's children are shown may have changed.</summary>
        public void RefreshChildrenVisibility()
        {
            foreach (var child in GetSelfAndDescendants().Skip(1).Where(e => e.Parent == this))
            {
                child.Notify(nameof(Visible));
            }
        }

        /// <summary>Makes a copy of the element that stands in no category or palette (to be added to another category).</summary>
        /// <returns>The copy.</returns>
        public virtual PaletteElement Clone()
        {
            var copy = (PaletteElement)MemberwiseClone();
            copy.Parent = null;
            copy.OwningPalette = null;
            copy.Synonyms = new List<string>(Synonyms);
            copy._excludeIfKeywords = new List<BindingKeyword>(_excludeIfKeywords);
            return copy;
        }

        // The exclude keywords stand on every element (279's and 238's palette content services set them on the elements
        // they are handed); an item (PaletteElementLeaf) is hidden by them.
        private List<BindingKeyword> _excludeIfKeywords = new List<BindingKeyword>();

        /// <summary>Gets the keywords that keep the item out of a palette: it isn't shown in a palette chosen by any of them.</summary>
        public IEnumerable<BindingKeyword> ExcludeIfKeywords => _excludeIfKeywords;

        /// <summary>Adds keywords that keep the item out of a palette (<see cref="ExcludeIfKeywords"/>).</summary>
        /// <param name="keywords">The keywords.</param>
        public void AddExcludeIfKeywords(IEnumerable<BindingKeyword> keywords)
        {
            _excludeIfKeywords.AddRange(keywords.Where(keyword => !_excludeIfKeywords.Contains(keyword)));
        }

        /// <summary>Gets whether the element's palette item takes part in a multiple selection of the palette.</summary>
        public virtual bool ParticipatesInMultiSelection => true;

        /// <summary>Tells the palette's observers that a property of the element changed.</summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void Notify(string propertyName)
        {
            Palette?.NotificationManager.NotifyPropertyChanged(this, propertyName);
        }

        /// <summary>
        /// Has the element's palette items make their image again (<see cref="CreatePaletteImage(IViewModel, ICompositionHost, SMSize)"/>),
        /// when what the image shows changed (a software item's target became known).
        /// </summary>
        public void RefreshImage()
        {
            Notify(nameof(Image));
        }

        /// <summary>
        /// Makes the image of the element's palette item: <see cref="Image"/> when it is an image, or the image of
        /// the resource it names (a vector image for an .xml resource, a bitmap otherwise), else the element's
        /// <see cref="Icon"/> drawn at <paramref name="renderSize"/>.
        /// </summary>
        /// <param name="destination">The view model of what the palette places into.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="renderSize">The size of the image.</param>
        /// <returns>The image, or <see cref="PlatformImage.NullImage"/>.</returns>
        public virtual PlatformImage CreatePaletteImage(IViewModel destination, ICompositionHost host, SMSize renderSize)
        {
            var image = Image as System.Windows.Media.ImageSource;
            return image != null ? new PlatformImage(image) : CreatePaletteImage(destination, Image as string, null, Icon, host, false, renderSize);
        }

        /// <summary>
        /// Makes a palette image: the image of the resource <paramref name="image"/> names, else of the one
        /// <paramref name="imageSource"/> names (a vector image for an .xml resource, a bitmap otherwise), else
        /// <paramref name="icon"/> drawn at <paramref name="renderSize"/> (its own size when empty or
        /// <paramref name="useIconSize"/>).
        /// </summary>
        /// <param name="destination">The view model of what the palette places into (or its edit control's).</param>
        /// <param name="image">The resource string or URI of the image, or null.</param>
        /// <param name="imageSource">The resource string or URI of the image when <paramref name="image"/> is null.</param>
        /// <param name="icon">The icon's render data, or null.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="useIconSize">Whether the image is drawn at its own size.</param>
        /// <param name="renderSize">The size of the image.</param>
        /// <returns>The image, or <see cref="PlatformImage.NullImage"/>.</returns>
        public static PlatformImage CreatePaletteImage(object destination, string image, string imageSource, RenderDataCollection icon, ICompositionHost host, bool useIconSize, SMSize renderSize)
        {
            imageSource = string.IsNullOrEmpty(image) ? imageSource : image;
            if (!string.IsNullOrEmpty(imageSource))
            {
                var uri = new System.Uri(imageSource, System.UriKind.RelativeOrAbsolute);
                if (imageSource.EndsWith(".xml", System.StringComparison.OrdinalIgnoreCase))
                {
                    var data = new NineGridData { VectorSource = NineGridParsing.LoadVectorImage(uri) };
                    var size = renderSize.IsEmpty || useIconSize ? data.ImageSize : renderSize;
                    return new PlatformImage(RenderData.NineGridToImage(data, size));
                }
                return new PlatformImage(ResourceHelpers.LoadBitmapImage(uri));
            }
            if (icon != null && icon.Count > 0)
            {
                var data = icon[0] as NineGridData;
                var size = (renderSize.IsEmpty || useIconSize) && data != null ? data.ImageSize : renderSize;
                return new PlatformImage(RenderData.NineGridToImage(icon, size));
            }
            return PlatformImage.NullImage;
        }

        /// <summary>Gets the element and everything below it, depth first.</summary>
        public virtual IEnumerable<PaletteElement> GetSelfAndDescendants()
        {
            yield return this;
        }
    }

    /// <summary>
    /// An item of a palette: what is dropped.
    /// </summary>
    public class PaletteElementLeaf : PaletteElement
    {
        /// <summary>Initializes a new instance of the <see cref="PaletteElementLeaf"/> class.</summary>
        public PaletteElementLeaf()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="PaletteElementLeaf"/> class.</summary>
        public PaletteElementLeaf(string display, string image, string uniqueId, double weight)
            : base(display, image, uniqueId, weight)
        {
        }

        /// <summary>Initializes a new item that drops a merge script (341's catalog palette items).</summary>
        /// <param name="display">The name shown.</param>
        /// <param name="image">The path of its image.</param>
        /// <param name="target">What it drops: the merge script of its item.</param>
        /// <param name="uniqueId">Its unique identifier.</param>
        /// <param name="weight">Its weight (the order among its siblings; 0 when not given, as for a new element).</param>
        public PaletteElementLeaf(string display, string image, string target, string uniqueId, double weight = 0)
            : base(display, image, uniqueId, weight)
        {
            Target = target;
        }

        /// <summary>Initializes a new item that drops a merge script, with no weight of its own (259's palette editor
        /// makes one for a type definition; the identifier tells items of one definition and another type apart).</summary>
        /// <param name="display">The name shown.</param>
        /// <param name="image">The path of its image.</param>
        /// <param name="target">What it drops: the merge script of its item.</param>
        /// <param name="uniqueId">Its unique identifier.</param>
        public PaletteElementLeaf(string display, string image, string target, string uniqueId)
            : this(display, image, target, uniqueId, 0)
        {
        }

        /// <summary>Gets or sets the title of the item's info tip, when it says more than the item's name; else null.</summary>
        public string InfoTipTitle { get; set; }

        /// <summary>Gets or sets whether the item is shown: not in a palette chosen by one of its exclude keywords.</summary>
        public override bool Visible
        {
            get
            {
                var paletteKeywords = Palette?.Key?.BindingKeywords;
                return base.Visible && (paletteKeywords == null || !ExcludeIfKeywords.Any(keyword => paletteKeywords.Contains(keyword.ToString())));
            }
            set
            {
                base.Visible = value;
            }
        }

        /// <summary>
        /// Makes the info tip of the element's palette item.
        /// </summary>
        /// <param name="title">The title of the tip (the item's name).</param>
        /// <param name="image">The image of the tip, or null.</param>
        /// <param name="helpId">Reads the full help id of the item.</param>
        /// <returns>The info tip, shown even when it has no title.</returns>
        public virtual ContextualHelp.InfoTipProvider CreateInfoTipProvider(string title, System.Windows.Media.ImageSource image, System.Func<string> helpId)
        {
            return new ContextualHelp.InfoTipProvider(title, image, helpId, ContextualHelp.InfoTipBehavior.AlwaysShow);
        }
    }
}
