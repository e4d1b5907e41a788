using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (no part of this generation declares it; part 206's composition cache lists its parser factory, "Icon"
    // of the PlatformFramework namespace, and 259's icon mutation writes its saved form): the icon of a definition (a
    // function, a type, a component, an entry point), which 309, 259, 295 and 351 create, size and layer.

    /// <summary>
    /// The icon of a definition: the source-model element holding its panel (<see cref="Model"/>, the layers of
    /// <see cref="IconTemplateModel"/> and the shapes drawn on it) and the part of it a list view shows.
    /// </summary>
    public class Icon : Content
    {
        /// <summary>The XML name of an icon.</summary>
        public const string ElementName = "Icon";

        /// <summary>The width of a new icon.</summary>
        public const float DefaultWidth = 40;

        /// <summary>The height of a new icon.</summary>
        public const float DefaultHeight = 40;

        /// <summary>The symbol of <see cref="ListViewIconCrop"/>.</summary>
        public static readonly PropertySymbol ListViewIconCropSymbol = ExposeStaticProperty<Icon>(
            nameof(ListViewIconCrop), icon => icon.ListViewIconCrop, (icon, value) => icon.ListViewIconCrop = (SMRect)value,
            PropertySerializers.SMRectSerializer, new SMRect(0, 0, DefaultWidth, DefaultHeight));

        /// <summary>The symbol of <see cref="ListViewIconCropStyle"/>.</summary>
        public static readonly PropertySymbol ListViewIconCropStyleSymbol = ExposeStaticProperty<Icon>(
            nameof(ListViewIconCropStyle), icon => icon.ListViewIconCropStyle, (icon, value) => icon.ListViewIconCropStyle = (IconCropStyle)value,
            PropertySerializers.CreateEnumSerializer<IconCropStyle>(), IconCropStyle.Clip);

        private OwnerComponentCollection _components;
        private SMRect _listViewIconCrop = new SMRect(0, 0, DefaultWidth, DefaultHeight);
        private IconCropStyle _listViewIconCropStyle = IconCropStyle.Clip;
        private PlatformImage? _image;

        /// <summary>Initializes a new instance; use <see cref="Create"/>.</summary>
        protected Icon()
        {
        }

        /// <summary>
        /// Creates an icon: a new one holds a new panel of the default size with its blank template layer.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The icon.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static Icon Create(IElementCreateInfo info)
        {
            var icon = new Icon();
            icon.Initialize(info);
            return icon;
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Gets or sets the icon's panel (its first component); setting it replaces the panel.
        /// </summary>
        public IconPanelModel Model
        {
            get
            {
                TryGetComponent(0, out IconPanelModel model);
                return model;
            }

            set
            {
                var model = Model;
                if (!ReferenceEquals(model, value))
                {
                    if (model != null)
                    {
                        RemoveComponent(model);
                    }
                    if (value != null)
                    {
                        InsertComponent(0, value);
                    }
                }
            }
        }

        /// <summary>Gets or sets the part of the icon (in its coordinates) that a list view shows.</summary>
        public SMRect ListViewIconCrop
        {
            get
            {
                return _listViewIconCrop;
            }

            set
            {
                if (_listViewIconCrop != value)
                {
                    var oldValue = _listViewIconCrop;
                    _listViewIconCrop = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ListViewIconCrop), oldValue, value, (v, _) => _listViewIconCrop = v);
                    RaisePropertyChanged(nameof(ListViewIconCrop));
                }
            }
        }

        /// <summary>Gets or sets how the list view shows the part of the icon in <see cref="ListViewIconCrop"/>.</summary>
        public IconCropStyle ListViewIconCropStyle
        {
            get
            {
                return _listViewIconCropStyle;
            }

            set
            {
                if (_listViewIconCropStyle != value)
                {
                    var oldValue = _listViewIconCropStyle;
                    _listViewIconCropStyle = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ListViewIconCropStyle), oldValue, value, (v, _) => _listViewIconCropStyle = v);
                    RaisePropertyChanged(nameof(ListViewIconCropStyle));
                }
            }
        }

        /// <summary>
        /// Gets the image of the icon, drawn from its panel; a change of the panel or its content is told as a change
        /// of this property (in the transaction that made it).
        /// </summary>
        public PlatformImage Image => (_image ?? (_image = CreateImage())).Value;

        /// <summary>Gets the image of the icon as an image source.</summary>
        public System.Windows.Media.ImageSource ImageSource => Image;

        /// <summary>Draws the icon: its panel clipped to its size.</summary>
        /// <returns>The image, or <see cref="PlatformImage.NullImage"/> without a panel.</returns>
        public PlatformImage CreateImage()
        {
            var model = Model;
            return model == null ? PlatformImage.NullImage : PlatformImage.CreateFromDrawing(model.ToDrawingGroup());
        }

        /// <summary>Gets the icon's rectangle in model coordinates: at the origin, the size of its panel.</summary>
        /// <returns>The rectangle.</returns>
        public SMRect GetModelRect()
        {
            var model = Model;
            return new SMRect(0, 0, model?.Width ?? 0, model?.Height ?? 0);
        }

        /// <summary>
        /// Makes a template layer of the icon: a new layer named <paramref name="templateLayerName"/>, of the panel's
        /// size, holding copies of what the panel draws (the content of its layers and its other shapes, in order).
        /// </summary>
        /// <param name="templateLayerName">The name of the layer.</param>
        /// <returns>The layer (not added to any icon).</returns>
        public IconTemplateModel GenerateIconTemplateModel(string templateLayerName)
        {
            var layer = IconTemplateModel.Create(ElementCreateInfo.ForNew);
            layer.TemplateName = templateLayerName;
            var model = Model;
            if (model == null)
            {
                return layer;
            }
            layer.Width = model.Width;
            layer.Height = model.Height;
            foreach (var component in model.Components.OfType<VisualModel>())
            {
                var drawn = component is IconTemplateModel template ? template.Components.OfType<VisualModel>() : new[] { component };
                foreach (var element in drawn)
                {
                    if (MergeScript.CloneElement(element, Host) is IViewElement copy)
                    {
                        layer.AddChild(copy);
                    }
                }
            }
            return layer;
        }

        /// <summary>Adds an observer of the icon's changes (in its model's notifications; none outside a model).</summary>
        /// <param name="observer">The observer.</param>
        public void AddObserver(IModelObserver observer)
        {
            GetModelNotificationManager()?.AddObserver(this, observer);
        }

        /// <summary>Removes an observer of the icon's changes.</summary>
        /// <param name="observer">The observer.</param>
        public void RemoveObserver(IModelObserver observer)
        {
            GetModelNotificationManager()?.RemoveObserver(this, observer);
        }

        /// <summary>Adds a template layer on top of the icon's layers.</summary>
        /// <param name="layer">The layer.</param>
        public void AddTemplateLayer(IconTemplateModel layer)
        {
            Model.AddChild(layer);
        }

        /// <summary>Inserts a template layer among the icon's view children.</summary>
        /// <param name="layer">The layer.</param>
        /// <param name="index">Its index among them (0: the bottom).</param>
        public void InsertTemplateLayer(IconTemplateModel layer, int index)
        {
            Model.InsertChild(index, layer);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            visitor.VisitIcon(this);
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            if (!info.ForParse)
            {
                Model = IconPanelModel.Create(info);
            }
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            if (component is IconPanelModel model)
            {
                Model = model;
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }

        /// <inheritdoc />
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            base.CreateBatchRules(rules);
            rules.Add(new IconImageRule(this));
        }

        /// <summary>
        /// Tells a change of the icon's panel or of anything on it as a change of the icon's <see cref="Image"/>, and
        /// drops the image drawn before it.
        /// </summary>
        private sealed class IconImageRule : ModelBatchRule
        {
            private readonly Icon _icon;

            public IconImageRule(Icon icon)
            {
                _icon = icon;
            }

            public override void ExecuteRule(IEnumerable<TransactionItem> items, IRuleExecuteContext context)
            {
                var changed = items.Any(item => _icon.IsAncestorOf(item.TargetElement)
                    || (item is OwnerComponentTransactionItem ownerItem && (IsOnIcon(ownerItem.OldOwner) || IsOnIcon(ownerItem.NewOwner))));
                if (changed)
                {
                    _icon._image = null;
                    _icon.TransactionRecruiter.EnlistPropertyChanged(_icon, nameof(Image));
                    _icon.RaisePropertyChanged(nameof(Image));
                }
            }

            private bool IsOnIcon(Element element)
            {
                return element == _icon || _icon.IsAncestorOf(element);
            }
        }
    }

    /// <summary>
    /// How a list view shows the part of an icon it crops.
    /// </summary>
    public enum IconCropStyle
    {
        /// <summary>The part is shown at its size, clipped to the list view's row.</summary>
        Clip,

        /// <summary>The part is scaled to fit the list view's row.</summary>
        Fit,
    }
}
