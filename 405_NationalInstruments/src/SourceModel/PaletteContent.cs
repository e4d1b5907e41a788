using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An item of a palette definition (a palette document's source model): a category or a leaf. The palette definition
    /// service turns each into a palette element of the palette (<see cref="PaletteDefinitionToPalette"/>).
    /// </summary>
    public abstract class PaletteContent : Content
    {
        /// <summary>The symbol of <see cref="UniqueId"/>.</summary>
        public static readonly PropertySymbol UniqueIdPropertySymbol = ExposeStaticProperty<PaletteContent>(
            nameof(UniqueId), c => c.UniqueId, (c, v) => c.UniqueId = (string)v, PropertySerializers.StringSerializer, null);

        /// <summary>The symbol of <see cref="Display"/>.</summary>
        public static readonly PropertySymbol DisplayPropertySymbol = ExposeStaticProperty<PaletteContent>(
            nameof(Display), c => c.Display, (c, v) => c.Display = (string)v, PropertySerializers.StringSerializer, null);

        /// <summary>The symbol of <see cref="InfoTipTitle"/>.</summary>
        public static readonly PropertySymbol InfoTipTitlePropertySymbol = ExposeStaticProperty<PaletteContent>(
            nameof(InfoTipTitle), c => c.InfoTipTitle, (c, v) => c.InfoTipTitle = (string)v, PropertySerializers.StringSerializer, null);

        /// <summary>The symbol of <see cref="MoreHelpLink"/>.</summary>
        public static readonly PropertySymbol MoreHelpLinkPropertySymbol = ExposeStaticProperty<PaletteContent>(
            nameof(MoreHelpLink), c => c.MoreHelpLink, (c, v) => c.MoreHelpLink = (string)v, PropertySerializers.StringSerializer, null);

        /// <summary>The symbol of <see cref="Synonyms"/>.</summary>
        public static readonly PropertySymbol SynonymsPropertySymbol = ExposeStaticProperty<PaletteContent>(
            nameof(Synonyms), c => c.Synonyms, (c, v) => c.Synonyms = (string)v, PropertySerializers.StringSerializer, null);

        /// <summary>The symbol of <see cref="Weight"/>.</summary>
        public static readonly PropertySymbol WeightPropertySymbol = ExposeStaticProperty<PaletteContent>(
            nameof(Weight), c => c.Weight, (c, v) => c.Weight = (double)v, PropertySerializers.DoubleSerializer, 0.0);

        /// <summary>The symbol of <see cref="IsExternal"/>.</summary>
        public static readonly PropertySymbol IsExternalPropertySymbol = ExposeStaticProperty<PaletteContent>(
            nameof(IsExternal), c => c.IsExternal, (c, v) => c.IsExternal = (bool)v, PropertySerializers.BooleanSerializer, false);

        /// <summary>The symbol of <see cref="DefaultPaletteViewStyleForDocked"/>.</summary>
        public static readonly PropertySymbol DefaultPaletteViewStyleForDockedPropertySymbol = ExposeStaticProperty<PaletteContent>(
            nameof(DefaultPaletteViewStyleForDocked), c => c.DefaultPaletteViewStyleForDocked, (c, v) => c.DefaultPaletteViewStyleForDocked = (PaletteViewStyle)v,
            PropertySerializers.CreateEnumSerializer<PaletteViewStyle>(), PaletteViewStyle.Default);

        /// <summary>The symbol of <see cref="DefaultPaletteViewStyleForContext"/>.</summary>
        public static readonly PropertySymbol DefaultPaletteViewStyleForContextPropertySymbol = ExposeStaticProperty<PaletteContent>(
            nameof(DefaultPaletteViewStyleForContext), c => c.DefaultPaletteViewStyleForContext, (c, v) => c.DefaultPaletteViewStyleForContext = (PaletteViewStyle)v,
            PropertySerializers.CreateEnumSerializer<PaletteViewStyle>(), PaletteViewStyle.Default);

        private string _uniqueId;
        private string _display;
        private string _infoTipTitle;
        private string _moreHelpLink;
        private string _synonyms;
        private double _weight;
        private bool _isExternal;
        private PaletteViewStyle _defaultPaletteViewStyleForDocked;
        private PaletteViewStyle _defaultPaletteViewStyleForContext;

        /// <summary>Gets or sets the identifier of the palette element made from the item (also kept across
        /// conversions, so the same element is updated).</summary>
        public string UniqueId
        {
            get { return _uniqueId; }
            set { SetValue(ref _uniqueId, value, nameof(UniqueId), v => _uniqueId = v); }
        }

        /// <summary>Gets or sets the name shown.</summary>
        public string Display
        {
            get { return _display; }
            set { SetValue(ref _display, value, nameof(Display), v => _display = v); }
        }

        /// <summary>Gets or sets the title of the item's info tip (shown in place of <see cref="Display"/>).</summary>
        public string InfoTipTitle
        {
            get { return _infoTipTitle; }
            set { SetValue(ref _infoTipTitle, value, nameof(InfoTipTitle), v => _infoTipTitle = v); }
        }

        /// <summary>Gets or sets the link to the item's help.</summary>
        public string MoreHelpLink
        {
            get { return _moreHelpLink; }
            set { SetValue(ref _moreHelpLink, value, nameof(MoreHelpLink), v => _moreHelpLink = v); }
        }

        /// <summary>Gets or sets the other names the item is found by in a search, separated by ';'.</summary>
        public string Synonyms
        {
            get { return _synonyms; }
            set { SetValue(ref _synonyms, value, nameof(Synonyms), v => _synonyms = v); }
        }

        /// <summary>Gets the other names the item is found by in a search.</summary>
        public IEnumerable<string> SynonymsList => (_synonyms ?? string.Empty).Split(new[] { PaletteParser.SynonymDelimiter }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim());

        /// <summary>Gets or sets the weight: the order of the item among its siblings in the palette.</summary>
        public double Weight
        {
            get { return _weight; }
            set { SetValue(ref _weight, value, nameof(Weight), v => _weight = v); }
        }

        /// <summary>Gets or sets whether the item stands for an element that another palette loader adds (found in
        /// the palette by <see cref="UniqueId"/> and not owned by this definition).</summary>
        public bool IsExternal
        {
            get { return _isExternal; }
            set { SetValue(ref _isExternal, value, nameof(IsExternal), v => _isExternal = v); }
        }

        /// <summary>Gets or sets how the docked palette shows the item.</summary>
        public PaletteViewStyle DefaultPaletteViewStyleForDocked
        {
            get { return _defaultPaletteViewStyleForDocked; }
            set { SetValue(ref _defaultPaletteViewStyleForDocked, value, nameof(DefaultPaletteViewStyleForDocked), v => _defaultPaletteViewStyleForDocked = v); }
        }

        /// <summary>Gets or sets how the context palette shows the item.</summary>
        public PaletteViewStyle DefaultPaletteViewStyleForContext
        {
            get { return _defaultPaletteViewStyleForContext; }
            set { SetValue(ref _defaultPaletteViewStyleForContext, value, nameof(DefaultPaletteViewStyleForContext), v => _defaultPaletteViewStyleForContext = v); }
        }

        /// <summary>Gets or sets the icon drawn for the item, or null (then a leaf shows its target's icon). Not saved
        /// yet: the icon model has no persisted form in this assembly.</summary>
        public ModelIcon Icon { get; set; }

        /// <summary>Gets the palette definition that holds the item, or null.</summary>
        public PaletteDefinition Definition => GetFirstAncestorOfType<PaletteDefinition>();

        /// <summary>Sets a property of the item as an undoable change.</summary>
        private protected void SetValue<T>(ref T field, T value, string propertyName, Action<T> undo)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }
            var oldValue = field;
            field = value;
            TransactionRecruiter.EnlistPropertyItem(this, propertyName, oldValue, value, (v, _) => undo(v));
            RaisePropertyChanged(propertyName);
        }
    }

    /// <summary>
    /// A category of a palette definition: holds other items.
    /// </summary>
    public class PaletteContentCategory : PaletteContent
    {
        private OwnerComponentCollection _components;

        /// <summary>Creates a category (the parser's factory).</summary>
        [XmlParserFactoryMethod("PaletteContentCategory", PlatformFrameworkNamespace.NamespaceName)]
        public static PaletteContentCategory Create(IElementCreateInfo elementCreateInfo)
        {
            var category = new PaletteContentCategory();
            category.Initialize(elementCreateInfo);
            return category;
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        private string _shortName;

        /// <summary>Gets or sets the short name the category is shown with where room is scarce (309's component
        /// categories take their display name); its display name when none is set.</summary>
        public string ShortName
        {
            get { return _shortName ?? Display; }
            set { SetValue(ref _shortName, value, nameof(ShortName), v => _shortName = v); }
        }

        /// <summary>Gets the items of the category, in order.</summary>
        public IEnumerable<PaletteContent> ChildPaletteItems => Components.OfType<PaletteContent>();

        /// <summary>Adds an item at the end of the category.</summary>
        public void AddChild(PaletteContent child)
        {
            AddComponent(child);
        }

        /// <summary>Inserts an item among the category's items.</summary>
        /// <param name="index">Its index among the category's components.</param>
        /// <param name="child">The item.</param>
        public void InsertChild(int index, PaletteContent child)
        {
            InsertComponent(index, child);
        }
    }

    /// <summary>
    /// A category of a modes palette: one mode of a node, shown under the mode's own name.
    /// </summary>
    public class ModesPaletteContentCategory : PaletteContentCategory
    {
        /// <summary>The symbol of <see cref="ModeDisplay"/>.</summary>
        public static readonly PropertySymbol ModeDisplayPropertySymbol = ExposeStaticProperty<ModesPaletteContentCategory>(
            nameof(ModeDisplay), c => c.ModeDisplay, (c, v) => c.ModeDisplay = (string)v, PropertySerializers.StringSerializer, null);

        private string _modeDisplay;

        /// <summary>Creates a mode category (the parser's factory).</summary>
        [XmlParserFactoryMethod("ModesPaletteContentCategory", PlatformFrameworkNamespace.NamespaceName)]
        public static new ModesPaletteContentCategory Create(IElementCreateInfo elementCreateInfo)
        {
            var category = new ModesPaletteContentCategory();
            category.Initialize(elementCreateInfo);
            return category;
        }

        /// <summary>Gets or sets the name of the mode.</summary>
        public string ModeDisplay
        {
            get { return _modeDisplay; }
            set { SetValue(ref _modeDisplay, value, nameof(ModeDisplay), v => _modeDisplay = v); }
        }
    }

    /// <summary>
    /// A leaf of a palette definition: an item that drops what its method call target's merge script holds.
    /// </summary>
    public class PaletteContentLeaf : PaletteContent
    {
        /// <summary>The symbol of <see cref="MethodTarget"/>.</summary>
        public static readonly PropertySymbol MethodTargetPropertySymbol = ExposeStaticProperty<PaletteContentLeaf>(
            nameof(MethodTarget), c => c.MethodTarget, (c, v) => c.MethodTarget = (QualifiedName)v, PropertySerializers.QualifiedNameSerializer, QualifiedName.Empty);

        /// <summary>The symbol of <see cref="ClipboardDataFormat"/>.</summary>
        public static readonly PropertySymbol ClipboardDataFormatPropertySymbol = ExposeStaticProperty<PaletteContentLeaf>(
            nameof(ClipboardDataFormat), c => c.ClipboardDataFormat, (c, v) => c.ClipboardDataFormat = (string)v, PropertySerializers.StringSerializer, null);

        private QualifiedName _methodTarget = QualifiedName.Empty;
        private string _clipboardDataFormat;

        /// <summary>Creates a leaf (the parser's factory).</summary>
        [XmlParserFactoryMethod("PaletteContentLeaf", PlatformFrameworkNamespace.NamespaceName)]
        public static PaletteContentLeaf Create(IElementCreateInfo elementCreateInfo)
        {
            var leaf = new PaletteContentLeaf();
            leaf.Initialize(elementCreateInfo);
            return leaf;
        }

        /// <summary>Gets or sets the name of the item the leaf drops (relative to the palette definition's scope).</summary>
        public QualifiedName MethodTarget
        {
            get { return _methodTarget; }
            set { SetValue(ref _methodTarget, value ?? QualifiedName.Empty, nameof(MethodTarget), v => _methodTarget = v); }
        }

        /// <summary>Gets or sets the clipboard format of the merge script the leaf drops, or null for any.</summary>
        public string ClipboardDataFormat
        {
            get { return _clipboardDataFormat; }
            set { SetValue(ref _clipboardDataFormat, value, nameof(ClipboardDataFormat), v => _clipboardDataFormat = v); }
        }

        /// <summary>Gets the method call target of the item <see cref="MethodTarget"/> names, resolved in the palette
        /// definition's scope, or null.</summary>
        public IMethodCallTarget SelectedMethodCallTarget
        {
            get
            {
                var scope = Definition?.ParentScope;
                var envoy = _methodTarget.IsEmpty || scope == null ? null : scope.LocalResolve(_methodTarget).FirstOrDefault();
                return envoy?.QueryService<IMethodCallTarget>().FirstOrDefault();
            }
        }

        /// <summary>Gets whether the leaf has no target: its method target resolves to no item.</summary>
        public bool HasError { get; private set; }

        /// <summary>Works out <see cref="HasError"/> again.</summary>
        public void UpdateErrorState()
        {
            var hasError = SelectedMethodCallTarget == null;
            if (hasError != HasError)
            {
                HasError = hasError;
                RaisePropertyChanged(nameof(HasError));
            }
        }
    }
}
