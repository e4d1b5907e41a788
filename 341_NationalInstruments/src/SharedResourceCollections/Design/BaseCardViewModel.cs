using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SharedResourceCollections;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Core.ValueConverters;
using Cursor = System.Windows.Input.Cursor;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// View model used for controlling the UI for a shared SharedResourceCollections resource
    /// this can be LGV, VI, XControl, etc
    /// </summary>
    public abstract class BaseCardViewModel : ElementViewModel, IDataTypeGalleryEditor, ISystemDocumentContentViewModel, ISupportDropShadow, IExtendSelectionSupport
    {
        private bool _cardHover;
        private StockDiagramUIResources _stockDiagramUIResources;
        private int _lockCount;
        private PlatformVisual _view;
      
        protected BaseCardViewModel(Element viewElement)
            :base(viewElement)
        {
            _stockDiagramUIResources = Host.GetSharedExportedValue<StockDiagramUIResources>();
        }

        /// <summary>
        /// Gets the PropertyMapper for resource specific properties.
        /// </summary>
        public abstract IUserFacingPropertyMapper PropertyMapper { get; }

        /// <summary>
        /// The IPropertyMapperService for the specific derived wesource type.
        /// </summary>
        public abstract IPropertyMapperService CardService { get; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the resource's main contents should be drawn.
        /// Used in instances where a resource is too small to fit its image and contents within it's box.
        /// For example, if a resource is 15x15px large, the image will be obscured. In this case we would disable contents visibility but show
        /// the image.
        /// </summary>
        public abstract bool IsContentVisible { get; }

        /// <summary>
        /// A "Dictionary" of properties supported by each card.
        /// Each property binds a given TextBlock
        /// </summary>
        protected Dictionary<string, ResourceViewProperty> CardPropertiesDictionary { get; } = new Dictionary<string, ResourceViewProperty>();

        protected Dictionary<string, ResourceViewProperty> BindingProperties { get; } = new Dictionary<string, ResourceViewProperty>();

        public ImageResolutions SupportedImageResolutions
        {
            get { return ImageResolutions.Rasterized48_200; }
        }

        public IEnumerable<string> ResourceProperties => PropertyMapper.ViewNames;

        /// <summary>
        /// Gets if the resource is disabled or not
        /// </summary>
        public bool Disabled => SystemModelContent.CheckValueIsTrue(Symbols.Disabled);

        /// <summary>
        /// Do not show the standard selection adorner
        /// </summary>
        public override bool ShowStandardSelectionAdorner
        {
            get { return false; }
        }

        /// <summary>
        /// Override for when a resource is selected
        /// </summary>
        public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            // Hover is forced on after the base selection runs, so the card keeps drawing its
            // highlight even when selected without the pointer over it.
            var select = base.Select(mode, source, elementSelection, position);
            CardHover = true;

            // we need to fire off an update so it will draw the selected version of the card
            NotifyPropertyChanged("RenderData");

            return select;
        }

        /// <summary>
        /// Override for when a resource is deselected
        /// </summary>
        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
            // Clearing hover after the base deselect leaves RenderData without the selection layer
            // unless IsCardSelected is still true in a derived class.
            CardHover = false;

            // we need to fire off an update so it will draw the deselected version of the card
            NotifyPropertyChanged("RenderData");
        }

        /// <summary>
        /// This should be overridden by derived classes if those classes need more specific notifications
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "Base class should be checking for property name")]
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);

            // Changing lock state also changes the secondary text, whether it is shown and the
            // drawn card, so all three are re-raised here. This recursion ends because none of the
            // re-raised names is "IsLocked".
            if (name == "IsLocked")
            {
                NotifyPropertyChanged("CardSecondaryText");
                NotifyPropertyChanged("ShowSecondaryText");
                NotifyPropertyChanged("RenderData");
            }

            // DataSource wraps a fresh RenderDataCollection over RenderData, so any RenderData
            // change must also re-raise DataSource or the bound view keeps the old collection.
            if (name == "RenderData")
            {
                NotifyPropertyChanged("DataSource");
            }

        }

        /// <inheritdoc />
        public bool HasExtendedDataType
        {
            get
            {
                if (HasDataType)
                {
                    IUserFacingProperty<ISystemModelContent> extendedDataType = PropertyMapper.GetSystemModelProperty("HasExtendedDataType");
                    // The value is cast to bool unchecked, so a mapped HasExtendedDataType
                    // property must hold a bool.
                    return extendedDataType != null && (bool)extendedDataType.GetValue(SystemModelContent);
                }
                return false;
            }
        }

        /// <inheritdoc />
        public bool HasDataType
        {
            get
            {
                var dataType = PropertyMapper.GetSystemModelProperty("DataType")?.GetValue(SystemModelContent);
                return dataType is ValriTor;
            }
        }

        public string DataTypeText
        {
            get
            {
                if (HasDataType)
                {
                    var nativeDataType = (ValriTor) PropertyMapper.GetSystemModelProperty("DataType").GetValue(SystemModelContent);

                    // A typedef shows only the last segment of its qualified name, even when it
                    // wraps an array.
                    if (nativeDataType.IsTypedef())
                    {
                        return nativeDataType.GetTypeDefinitionQualifiedName().Last;
                    }

                    // Only one array level is unwrapped here, so a 2D or nested array still shows
                    // a single pair of brackets around its element description.
                    if (nativeDataType.IsArray())
                    {
                        var elementTypeText = GetDataTypeTextForNonArrayType(nativeDataType.GetElementTypeIfArrayUsingEphemeral());
                        return "[" + elementTypeText + "]";
                    }

                    // DataType re-reads the same property as nativeDataType, so both give the same
                    // type here.
                    return GetDataTypeTextForNonArrayType(DataType);
                }
                return string.Empty;
            }
        }

        private string GetDataTypeTextForNonArrayType(ValriTor nonArrayType)
        {
            return _stockDiagramUIResources.GetTypeAssets(this, nonArrayType).DescribeType(nonArrayType);
        }

        /// <summary>
        /// Controls whether the dataTypeCard is displayed in a masked (yes) or unmasked (no) form.
        /// </summary>
        public bool CardIconUsesMask => HasDataType || HasCardColor;

        /// <summary>
        /// The default card icon should be the product icon.
        /// </summary>
        protected virtual ResourceUri CardIconUri
        {
            get
            {
                var cardIconProperty = PropertyMapper.GetSystemModelProperty("CardIcon");
                if (cardIconProperty != null)
                {
                    var propertyValue = cardIconProperty.GetValue(SystemModelContent);

                    // A ResourceUri value is rebuilt from its assembly type and base path. A
                    // string value is resolved against the assembly of the CardService's concrete
                    // type.
                    if (propertyValue is ResourceUri)
                    {
                        var resourceUri = (ResourceUri)propertyValue;
                        return new ResourceUri(resourceUri.AssemblyType, resourceUri.BasePath);
                    }

                    if (propertyValue is string)
                    {
                        return new ResourceUri(CardService.GetType(), propertyValue as string);
                    }
                }

                // This is returned when there is no CardIcon property or its value is neither a
                // ResourceUri nor a string.
                return ResourceUri.Empty;
            }
        }

        protected bool ColorCodedIcon
        {
            get
            {
                var colorCodeOff = PropertyMapper.GetSystemModelProperty("ColorCodeIconOff");
                // Colour coding is on by default: it is off only when a ColorCodeIconOff property
                // exists and is true.
                return (colorCodeOff == null || !(bool) colorCodeOff.GetValue(SystemModelContent));
            }
        }

        private readonly Thickness _cardIconDataMargin = new Thickness(5, 0, 0, 5);

        /// <summary>
        /// Gets the data for rendering the icon in the lower left hand corner of the card.
        /// </summary>
        public NineGridData CardIconData
        {
            get
            {
                // A detached element returns null, so RenderData yields a null entry in the icon
                // slot.
                if (Element.IsDetachedOrDetaching())
                {
                    return null;
                }

                var bottomLeftImage = new NineGridData
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Bottom,
                    Margin = _cardIconDataMargin,
                };

                var resourceUri = CardIconUri;

                // The mask is only applied when the card has a data type or a card colour;
                // otherwise the icon image is drawn with its own colours.
                if (CardIconUsesMask)
                {
                    if (ColorCodedIcon)
                    {
                        bottomLeftImage.MaskBrush = CardStrokeBrush;
                    }
                    else
                    {
                        // With colour coding turned off the icon is masked in the same neutral
                        // grey that CardStrokeBrush uses when there is neither type nor colour.
                        bottomLeftImage.MaskBrush = PlatformBrush.FromArgb(255, 89, 89, 89);
                    }
                }

                // An empty URI leaves the layout data without an image, so only margin and
                // alignment are returned.
                if (resourceUri != ResourceUri.Empty)
                {
                    // Load the icon image.
                    ZoomFidelity.LoadDataImage(bottomLeftImage, resourceUri);
                }

                return bottomLeftImage;
            }
        }

        /// <summary>
        /// Gets the data for when the card is selected
        /// </summary>
        public NineGridData CardSelectData
        {
            get
            {
                var cardSelectData = new NineGridData
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    MaskBrush = (CardHover && !IsSelected) ? 
                        new SolidColorBrush(Color.FromArgb(102, 0, 173, 239)) : new SolidColorBrush(Color.FromArgb(255, 0, 173, 239)),
                    Slicing = new Thickness(7, 7, 7, 7),
                    Margin = new Thickness(0, -2, 0, -2),
                    VectorSource = SharedResourceCollectionImages.CardSelection.Value
                };

                return cardSelectData;
            }
        }

        /// <summary>
        /// Used for derived classes that have different definitions for selection
        /// in case we need to grey out or otherwise implement different behavior
        /// </summary>
        public virtual bool IsCardSelected => IsSelected;

        /// <summary>
        /// Provides the data used to draw the selection for the card. Src: MCP design
        /// </summary>
        public RenderDataCollection DataSource => new RenderDataCollection(RenderData);

        /// <inheritdoc />
        public virtual IEnumerable<RenderData> RenderData
        {
            get
            {
                // Order matters: the selection outline is yielded first so it draws underneath the
                // background, line, icon and lock badge.
                if (IsCardSelected || CardHover)
                {
                    // Standard selection data is bound to CardSelectData.
                    yield return CardSelectData;
                }

                yield return CardBackgroundData;
                yield return CardLineData;
                yield return CardIconData;

                // The lock badge is yielded last so it draws on top of the icon and background.
                if (IsLocked)
                {
                    yield return LockImageData;
                }
            }
        }

        /// <summary>
        /// Provides the data used to draw the lock image seen when a resource is locked
        /// </summary>
        public NineGridData LockImageData
        {
            get
            {
                var b = new NineGridData
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Top,
                    //offset it so it appears in the right position
                    Margin = new Thickness(84, 42, 0, 0),
                    MaskBrush = PlatformBrush.FromArgb(178, 0, 0, 0),
                    VectorSource = SharedResourceCollectionImages.CardLock.Value
                };
                return b;
            }
        }

        /// <summary>
        /// Existence of card color determines whether a type is overridden or not
        /// </summary>
        public bool HasCardColor
        {
            get
            {
                var color = PropertyMapper.GetSystemModelProperty("CardColor");
                return color != null && (color.GetValue(SystemModelContent) is PlatformColor);
            }
        }

        /// <summary>
        /// The variable color for the card
        /// </summary>
        public PlatformColor CardColor => (PlatformColor)PropertyMapper.GetSystemModelProperty("CardColor").GetValue(SystemModelContent);

        /// <summary>
        /// The color of the type 
        /// </summary>
        public Brush CardStrokeBrush
        {
            get
            {
                // The data type takes priority over CardColor. The fallback is opaque grey (89,
                // 89, 89).
                if (HasDataType)
                {
                    var stockResources = Host.GetSharedExportedValue<StockDiagramUIResources>();
                    return (Brush)stockResources.TypeToBrush(this, DataType);
                }

                if (HasCardColor)
                {
                    return (Brush)PlatformBrush.CreateSolidColorBrush(CardColor);
                }
                return (Brush)PlatformBrush.FromArgb(255, 89, 89, 89);
            }
        }

        /// <summary>
        /// Gets the nine grid layout data for drawing the background image of the resource.
        /// </summary>
        protected NineGridData GetStandardBackgroundLayoutData
        {
            get
            {
                // A new instance is built on each read, so CardBackgroundData can set MaskBrush
                // without affecting other cards.
                var backgroundData = new NineGridData
                {
                    Margin = new Thickness(2, 2, 2, 2),
                    Height = 62,
                    Slicing = new Thickness(10, 10, 40, 10)
                };

                return backgroundData;
            }
        }

        /// <summary>
        /// Indicates whether the user is on hover the card. If true, certain aesthetic behaviour gets turned on.
        /// </summary>
        public bool CardHover
        {
            get { return _cardHover; }
            set
            {
                _cardHover = value;
                NotifyPropertyChanged("RenderData");
            }
        }

        /// <summary>
        /// Provides the data used to draw the main content background of the resource.
        /// </summary>
        public NineGridData CardBackgroundData
        {
            get
            {
                // Color-code the background based on the state of the resource.
                var backgroundData = GetStandardBackgroundLayoutData;

                // Unselected cards leave MaskBrush unset, so the background vector draws in its
                // own colours.
                if (IsCardSelected)
                {
                    backgroundData.MaskBrush = PlatformBrushes.NITrueWhite;
                }

                backgroundData.VectorSource = SharedResourceCollectionImages.CardBackground.Value;

                return backgroundData;
            }
        }

        /// <summary>
        /// Gets the data used to draw the blue/red line on a card
        /// </summary>
        public NineGridData CardLineData
        {
            get
            {
                var cardLineData = new NineGridData
                {
                    Margin = new Thickness(3, 1, 3, 0),
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    MaskBrush = CardStrokeBrush,
                    Slicing = new Thickness(1),
                    VectorSource = SharedResourceCollectionImages.CardLine.Value
                };

                return cardLineData;
            }
        }

        /// <summary>
        /// Gets the text for the secondary text property
        /// </summary>
        public string CardSecondaryText
        {
            get
            {
                // The lock label replaces any mapped secondary text while the card is locked.
                if(IsLocked)
                {
                    return LocalizedStrings.BaseCardViewModel_Locked;
                }

                // A missing property, a null value or a non-string value all give an empty string,
                // which hides the secondary text.
                return PropertyMapper.GetSystemModelProperty("CardSecondaryText")?.GetValue(SystemModelContent) as string ?? string.Empty;
            }
        }

        /// <summary>
        /// Returns if secondary text should be shown or not
        /// </summary>
        public bool ShowSecondaryText => !string.IsNullOrEmpty(CardSecondaryText);

        /// <summary>
        /// Returns what should be displayed in the primary text of the card
        /// </summary>
        public string CardPrimaryText
        {
            get
            {
                var cardPrimaryTextProp = PropertyMapper.GetSystemModelProperty("CardPrimaryText");
                if (cardPrimaryTextProp != null)
                {
                    object cardPrimaryText;
                    // If the value cannot be read, the primary text falls back to the data type
                    // description, which is empty when there is no data type.
                    if (cardPrimaryTextProp.TryGetValue(SystemModelContent, out cardPrimaryText))
                    {
                        return cardPrimaryText.ToString();
                    }
                }

                return DataTypeText;
            }
        }

        /// <summary>
        /// Creates a new Resource View property.  The new property is a bidirectional (read/write) if the SM property is also bidirectional
        /// otherwise, it's read only. 
        /// </summary>
        public ResourceViewProperty CreateResourceProperty(string viewName)
        {
            // The property is built even when the mapper has no entry for viewName. A second call
            // for the same name replaces the earlier entry, so only the latest instance receives
            // change notifications.
            var property = new ResourceViewProperty(SystemModelContent, PropertyMapper.GetSystemModelProperty(viewName));

            if (BindingProperties.ContainsKey(viewName))
            {
                // replace item.
                BindingProperties[viewName] = property;
            }
            else
            {
                BindingProperties.Add(viewName, property);
            }

            return property;
        }

        /// <summary>
        /// Provides access to the resource property.
        /// </summary>
        protected virtual void ResourcePropertyChanged(string propertyName)
        {
            ResourceViewProperty viewProperty;

            // A name may be present in both dictionaries; each matching entry is notified on its
            // own.
            if (CardPropertiesDictionary != null && CardPropertiesDictionary.TryGetValue(propertyName, out viewProperty))
            {
                viewProperty.NotifyPropertiesChanged();
            }

            if (BindingProperties != null && BindingProperties.TryGetValue(propertyName, out viewProperty))
            {
                viewProperty.NotifyPropertiesChanged();
            }
        }

        protected override void Rebind(Element oldElement, Element newElement)
        {
            base.Rebind(oldElement, newElement);
            NotifyPropertyChanged("RenderData");
            NotifyPropertyChanged("CardIconUsesMask");
            NotifyPropertyChanged("CardStrokeBrush");
            NotifyPropertyChanged("CardSecondaryText");
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // The extension overload passes changes to ResourcePropertyChanged so the bound text
            // properties refresh before the card-level notifications below.
            this.ModelPropertyChanged(modelElement, propertyName, transactionItem, ResourcePropertyChanged);

            switch (propertyName)
            {
                case "IsContentVisible":
                    NotifyPropertyChanged("IsContentVisible");
                    break;

                // A data-type change affects the icon mask, stroke colour, texts, selected option
                // and drawing, so each dependent property is raised.
                case "DataType":
                    NotifyPropertyChanged("CardIconUsesMask");
                    NotifyPropertyChanged("CardStrokeBrush");
                    NotifyPropertyChanged("DataTypeText");
                    NotifyPropertyChanged("CardPrimaryText");
                    NotifyPropertyChanged("DataType");
                    NotifyPropertyChanged("SelectedDataOption");
                    NotifyPropertyChanged("RenderData");
                    break;

                case "CardPrimaryText":
                    NotifyPropertyChanged("CardPrimaryText");
                    break;
                case "CardSecondaryText":
                    NotifyPropertyChanged("CardSecondaryText");
                    NotifyPropertyChanged("ShowSecondaryText");
                    break;
            }
        }

        /// <summary>
        /// Allows views to set a value to a resource property.
        /// </summary>
        public void SetResourceProperty(string viewName, object newValue)
        {
            ResourceViewProperty property;

            // Names never registered through CreateResourceProperty are ignored without error.
            if (BindingProperties != null && BindingProperties.TryGetValue(viewName, out property))
            {
                property.Value = newValue;
            }
        }

        /// <inheritdoc />
        public Cursor HoverCursor => CanMove() ? NationalInstruments.Core.DragDrop.MoveCursor : null;

        /// <inheritdoc />
        public ValriTor DataType
        {
            get 
            {
                if (!HasDataType)
                {
                    return ValriTor.Unset;
                }

                return (ValriTor)PropertyMapper.GetSystemModelProperty("DataType").GetValue(SystemModelContent);
            }
        }

        /// <inheritdoc />
        public ValriTor SelectedDataType
        {
            get
            {
                var type = DataType;
                // Get the dereference type while the type is an array that is not a typedef, this is to give the correct
                // type for getting a matching DataType Option 
                while (!type.IsUnset() && type.IsArray() && !type.IsTypedef())
                {
                    type = type.GetDereferenceType();
                }
 
                return type;
            }
        }

        /// <inheritdoc />
        public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            // wires are garbage collected after being deleted, so can't call through to the data type service.
            if (((Element)SystemModelContent).IsDetachedOrDetaching())
            {
                return PropertyTypeCompatibility.Compatible;
            }
            var dataTypeService = SystemModelContent.QueryService<IDataTypeService>().FirstOrDefault();
            if (dataTypeService != null)
            {
                return dataTypeService.IsCompatibleDataType(dataTypeOption.DataType);
            }
            return PropertyTypeCompatibility.Compatible;
        }

        /// <inheritdoc />
        public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        /// <summary>
        /// The currently selected DataType option on the card.
        /// </summary>
        public DataTypeOption SelectedDataOption => RegisteredOptions.FirstOrDefault(option => option.IsCompatibleType(SelectedDataType));

        /// <inheritdoc />
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            // MatchShape is applied against the current type so the chosen option keeps the card's
            // existing shape.
            var newDataType = dataTypeOption.DataType.MatchShape(DataType);
            // A new transaction is opened only when none is active; otherwise the write joins the
            // outer one, and transaction is null here.
            using (var transaction = TransactionManager.BeginTransactionIfNecessary("Change data type", TransactionPurpose.Default))
            {
                // Write the data type property on the resource.
                PropertyMapper.GetSystemModelProperty("DataType").SetValue(SystemModelContent, newDataType);
                transaction?.Commit();
            }
        }

        /// <inheritdoc />
        public Terminal TerminalToConfigure => null;

        /// <inheritdoc />
        public IViewModel ViewModel => this;

        /// <summary>
        /// Whether or not the card model can be (easily) deleted?
        /// </summary>
        public override bool CanDelete
        {
            get { return SystemDocumentViewModelUtilities.CanDelete(this); }
        }

        /// <summary>
        /// Determines if a shared variable card can move at a point in time (used for UI)
        /// </summary>
        public bool CanMove()
        {
            // Always false, so Moveable is false and HoverCursor is always null.
            return false;
        }

        /// <summary>
        /// Returns whether or not the card is allowed to be moved.
        /// </summary>
        public override bool Moveable
        {
            get
            {
                return CanMove();
            }
        }

        /// <inheritdoc />
        public override void Delete(IDeleteContext context)
        {
            SystemDocumentViewModelUtilities.Delete(this, context);
        }

        /// <inheritdoc />
        public virtual void HandleEnterPressed()
        {
        }

        /// <inheritdoc />
        public virtual ISystemModelContent SystemModelContent => SystemDocumentContent?.SystemModelContent;

        /// <inheritdoc />
        public virtual IFacade FindFacadeManager() => SystemDocumentContent?.SystemModelContent?.FindSystemModelFacade();

        /// <inheritdoc />
        public virtual ISystemDocumentContent SystemDocumentContent => Element as ISystemDocumentContent;

        public sealed override void CreateCommandContent(ICommandPresentationContext context)
        {
            SystemDocumentViewModelUtilities.CreateRightRailContent(context, this);
        }

        public int LockCount
        {
            get { return _lockCount; }
            protected set
            {
                _lockCount = value;
                NotifyPropertyChanged("IsLocked");
                NotifyPropertyChanged("RenderData");
            }
        }

        public bool IsLocked => _lockCount > 0;

        /// <summary>
        /// Notifies the Card VM to alter what data it should show regarding increment/decrementing/clearing
        /// the lock state. For example, the display name of the element needs to be updated to account for a locked element.
        /// </summary>
        public virtual void UpdateLockCount(bool addLock)
        {
            // Decrements stop at zero, so extra unlock calls never make the count negative.
            if(addLock)
            {
                LockCount++;
            }
            else if(LockCount > 0)
            {
                LockCount--;
            }
        }

        /// <inheritdoc />
        public virtual bool CanRename()
        {
            if (EditControl.EditControl.IsReadOnly)
            {
                return false;
            }

            return SystemDocumentViewModelUtilities.CanRename(this);
        }

        /// <inheritdoc />
        public override void BindToView(PlatformVisual view)
        {
            BoundView = view;
        }

        /// <inheritdoc />
        public override PlatformVisual View => BoundView;

        /// <summary>
        /// Gets or sets the card element to which this view model is bound.
        /// </summary>
        protected PlatformVisual BoundView
        {
            get { return _view; }
            set
            {
                // Setting the same view again does nothing, which avoids adding the handlers
                // twice.
                if (_view != value)
                {
                    // The old view's model element, transform, context menu handler and load and
                    // unload handlers are removed before the swap, so a discarded visual no longer
                    // calls back into this model.
                    if (_view != PlatformVisual.NullVisual)
                    {
                        // Unbind oldview
                        DesignerNodeProperties.SetModelElement(_view, null);
                        _view.AsFrameworkElement.RenderTransform = null;
                        ContextMenuSupport.RemoveCreateContextMenuHandler(_view, HandleCreateContextMenu);
                        // Remove the loaded event.
                        _view.AsFrameworkElement.Loaded -= HandleViewLoaded;
                        _view.AsFrameworkElement.Unloaded -= HandleViewUnloaded;
                    }
                    _view = value;

                    if (_view != PlatformVisual.NullVisual)
                    {
                        // Bind new view
                        ViewModelBase.SetViewModel(_view, this);
                        DesignerNodeProperties.SetModelElement(_view, Element);

                        // Add command bindings.
                        AddCommandBindings(_view);

                        ContextMenuSupport.AddCreateContextMenuHandler(_view, HandleCreateContextMenu);
                        // Add the loaded event.
                        _view.AsFrameworkElement.Loaded += HandleViewLoaded;
                        _view.AsFrameworkElement.Unloaded += HandleViewUnloaded;

                        // Set the data context so the view can pull information from the view model.
                        if (!(_view.Visual is IElementPresentation))
                        {
                            SetDataContextOnBoundView(_view);
                        }

                        // Outside a diagram control, visibility follows Visible. The "Hidden"
                        // parameter is meant to keep the layout space while the card is not
                        // visible.
                        if (BoundView.AsType<DiagramControl>() == null)
                        {
                            var binding = PlatformBinding.CreateBinding("Visible");
                            binding.Source = this;
                            binding.Converter = new BooleanToVisibilityConverter();
                            binding.ConverterParameter = "Hidden";
                            _view.SetBinding(UIElement.VisibilityProperty, binding);
                        }
                    }
                }
            }
        }

        private void HandleCreateContextMenu(object sender, RoutedEventArgs routedEventArgs)
        {
            var args = (CreateContextMenuRoutedEventArgs)routedEventArgs;
            OnCreateContextMenu(args);
        }

        /// <summary>
        /// Handles creating the default context menu.  Sub-classes that want to add to the context menu can 
        /// override this and call base if they want to continue with the default content.
        /// </summary>
        protected virtual void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // Only menus opened on this card get the separators. Weights 1 to 5 give the group
            // slots, in order, that other domains fill.
            if (args.ViewModelSource.Equals(this))
            {
                // for each domain we have an assigned weight so that shared library cards appear first in the context menu.
                args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 1
                });

                args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 2
                });

                args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 3
                });

                args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 4
                });

                args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 5
                });
            }
        }

        /// <summary>
        /// Sets the data context if the bound view is not IElementPresentation.
        /// The ChildDataContext is set if IChildDataContext Provider exists.
        /// </summary>
        /// <param name="newView">visual bound to viewmodel.</param>
        protected virtual void SetDataContextOnBoundView(PlatformVisual newView)
        {
            var provider = this.GetDataContextProvider();
            if (provider != null)
            {
                provider.AttachDataContextToView(newView);
            }
            else
            {
                newView.DataContext = this;
            }
        }

        private void HandleViewLoaded(object sender, RoutedEventArgs e)
        {
            // The selection is restored only while a real view is bound. The load hook runs either
            // way.
            if (BoundView != PlatformVisual.NullVisual)
            {
                Reselect();
            }
            OnViewLoaded();
        }

        private void HandleViewUnloaded(object sender, RoutedEventArgs e)
        {
            OnViewUnloaded();
        }

        /// <summary>
        /// Called when the <see cref="BoundView"/> is loaded.
        /// </summary>
        protected virtual void OnViewLoaded()
        {
        }

        /// <summary>
        /// Called when the <see cref="BoundView"/> is unloaded.
        /// </summary>
        protected virtual void OnViewUnloaded()
        {
        }

        /// <inheritdoc />
        public override bool CanCopy
        {
            get { return true; }
        }

        /// <summary>
        /// The displayed width of the shared variable card.
        /// </summary>
        public double Width { get; protected set; }

        /// <summary>
        /// The displayed height of the shared variable card.
        /// </summary>
        public double Height { get; protected set; }

        /// <summary>
        /// Called from the virtual canvasController to rename the current card 
        /// </summary>
        /// <param name="textBlockName">name of the propertyMapper to bind to the textBlock</param>
        /// <param name="desiredNewName">desired name entered in by the user</param>
        public void RenameCard(string textBlockName, string desiredNewName)
        {
            // desiredNewName is already a string, so this cast changes nothing.
            var newName = desiredNewName as string;
            SetResourceProperty(textBlockName, newName);
        }

        /// <inheritdoc />
        public ISystemModelContent FindSystemModelContentAtCurrentMousePosition()
        {
            return SystemModelContent;
        }

        /// <summary>
        /// Gets the margin within the drop shadow image that holds the shape.
        /// </summary>
        /// <param name="zoomLevel">The current zoom level; this is utilized to scale the margins accordingly.</param>
        /// <returns>A Thickness that represents the shadow margins from the scale of the shape.</returns>
        public Thickness GetDropShadowMargin(double zoomLevel)
        {
            return new Thickness(0, 0, 0, 0);
        }

        /// <summary>
        /// Gets the data that will drive the layout and display of the drop shadow.
        /// </summary>
        public NineGridData DropShadowData => null;

        /// <summary>
        /// Gets a value indicating whether the drop shadow should be shown.
        /// </summary>
        public virtual bool ShowDropShadow => false;

        /// <summary>
        /// Gets a value indicating whether control key should extend selection (true) or toggle selection (false).
        /// </summary>
        public bool ControlKeyExtendsSelection => true;
    }
}
