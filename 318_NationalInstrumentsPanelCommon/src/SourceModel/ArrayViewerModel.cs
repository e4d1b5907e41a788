using System;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The array control's model: it shows an array value through one element control (its single component, the
    /// <see cref="ArrayElement"/>), repeated over the visible rows and columns of its dimensions, with an index editor
    /// and scroll bars. Its data type is the array of its element's type, with <see cref="Dimensions"/> as rank.
    /// Every property is set in the current transaction.
    /// </summary>
    public class ArrayViewerModel : PanelControlModel, IArrayModel, IDirectionalControl, ICreateDefaultValueProvider, IViewElementParent
    {
        private const string ElementName = "ArrayViewer";

        /// <summary>The array value.</summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<ArrayViewerModel>("Value", null);

        /// <summary>The array's data type; unset until the element gives it one.</summary>
        public static readonly PropertySymbol ArrayTypeSymbol = ExposePropertySymbol<ArrayViewerModel>("ArrayType", null);

        /// <summary>The value of a new element (the value shown past the array's end).</summary>
        public static readonly PropertySymbol DefaultElementValueSymbol = ExposePropertySymbol<ArrayViewerModel>("DefaultElementValue", null);

        /// <summary>The number of dimensions (the rank of the array type).</summary>
        public static readonly PropertySymbol DimensionsSymbol = ExposePropertySymbol<ArrayViewerModel>("Dimensions", 1);

        /// <summary>The number of visible rows.</summary>
        public static readonly PropertySymbol RowsSymbol = ExposePropertySymbol<ArrayViewerModel>("Rows", 1);

        /// <summary>The number of visible columns.</summary>
        public static readonly PropertySymbol ColumnsSymbol = ExposePropertySymbol<ArrayViewerModel>("Columns", 1);

        /// <summary>The direction a one dimensional array grows in.</summary>
        public static readonly PropertySymbol OrientationSymbol = ExposePropertySymbol<ArrayViewerModel>("Orientation", SMOrientation.Vertical);

        /// <summary>Whether the index editor is shown.</summary>
        public static readonly PropertySymbol IndexVisibilitySymbol = ExposePropertySymbol<ArrayViewerModel>("IndexVisibility", Visibility.Visible);

        /// <summary>The width of the boxes of the index editor.</summary>
        public static readonly PropertySymbol IndexEditorWidthSymbol = ExposePropertySymbol<ArrayViewerModel>("IndexEditorWidth", 40.0);

        /// <summary>When the horizontal scroll bar is shown.</summary>
        public static readonly PropertySymbol HorizontalScrollBarVisibilitySymbol = ExposePropertySymbol<ArrayViewerModel>("HorizontalScrollBarVisibility", SMScrollBarVisibility.Hidden);

        /// <summary>When the vertical scroll bar is shown.</summary>
        public static readonly PropertySymbol VerticalScrollBarVisibilitySymbol = ExposePropertySymbol<ArrayViewerModel>("VerticalScrollBarVisibility", SMScrollBarVisibility.Hidden);

        /// <summary>The direction of the array's data.</summary>
        public static readonly PropertySymbol DirectionalitySymbol = ExposePropertySymbol<ArrayViewerModel>(IDirectionalControlConstants.DirectionalityName, Directionality.Input);

        private bool _adaptToType = true;

        /// <summary>
        /// Initializes a new instance; use <see cref="Create"/>.
        /// </summary>
        protected ArrayViewerModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PanelCommonNamespace.NamespaceName);

        /// <summary>
        /// Creates an array control with no element.
        /// </summary>
        /// <param name="elementCreateInfo">How the control is created.</param>
        /// <returns>The control.</returns>
        [XmlParserFactoryMethod(ElementName, PanelCommonNamespace.NamespaceName)]
        public static ArrayViewerModel Create(IElementCreateInfo elementCreateInfo)
        {
            var array = new ArrayViewerModel();
            array.Initialize(elementCreateInfo);
            return array;
        }

        /// <summary>
        /// Gets or sets the element control (the array's single component); null removes it.
        /// </summary>
        public UIModel ArrayElement
        {
            get => Components.FirstOrDefault() as UIModel;
            set
            {
                var element = ArrayElement;
                if (element == value)
                {
                    return;
                }
                if (element != null)
                {
                    RemoveComponent(element);
                }
                if (value != null)
                {
                    AddComponent(value);
                }
            }
        }

        /// <inheritdoc />
        Element IArrayModel.ArrayElement
        {
            get => ArrayElement;
            set => ArrayElement = (UIModel)value;
        }

        /// <summary>The symbol of <see cref="FirstIndex"/>.</summary>
        public static readonly PropertySymbol FirstIndexSymbol = ExposePropertySymbol<ArrayViewerModel>(nameof(FirstIndex), null);

        /// <summary>Gets or sets the index of the element shown first (the converted array's scroll position).</summary>
        public NationalInstruments.DataValues.ArrayElementIndex FirstIndex
        {
            get => ImmediateValueOrDefault<NationalInstruments.DataValues.ArrayElementIndex>(FirstIndexSymbol);
            set => SetOrReplaceImmediateValue(FirstIndexSymbol, value);
        }

        // As a view parent (the conversion puts the element into the array so): its one child is the element control.
        System.Collections.Generic.IEnumerable<IViewElement> IViewElementParent.Children => Components.OfType<IViewElement>();

        void IViewElementParent.MoveChild(int newIndex, IViewElement child)
        {
        }

        void IViewElementParent.RemoveChild(IViewElement child)
        {
            if (child == ArrayElement)
            {
                ArrayElement = null;
            }
        }

        void IViewElementParent.InsertChild(int index, IViewElement child) => ArrayElement = (UIModel)child;

        /// <summary>Gets or sets the array value.</summary>
        public object Value
        {
            get => ImmediateValueOrDefault<object>(ValueSymbol);
            set => SetOrReplaceImmediateValue(ValueSymbol, value);
        }

        /// <inheritdoc />
        public object ArrayData => Value;

        /// <inheritdoc />
        public object DefaultElementValue
        {
            get => ImmediateValueOrDefault<object>(DefaultElementValueSymbol);
            set => SetOrReplaceImmediateValue(DefaultElementValueSymbol, value);
        }

        /// <summary>
        /// Gets or sets the number of dimensions. Setting it retypes the array (its element type stays) and keeps a
        /// one dimensional array to one visible row or column across its orientation.
        /// </summary>
        public int Dimensions
        {
            get => ImmediateValueOrDefault<int>(DimensionsSymbol);
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                SetOrReplaceImmediateValue(DimensionsSymbol, value);
                var arrayType = RepresentationType;
                if (arrayType != null && arrayType.IsArray() && arrayType.GetRank() != value)
                {
                    RepresentationType = CreateArrayTypeFromElementType(arrayType.GetElementType());
                }
            }
        }

        /// <summary>Gets or sets the number of visible rows.</summary>
        public int Rows
        {
            get => ImmediateValueOrDefault<int>(RowsSymbol);
            set => SetOrReplaceImmediateValue(RowsSymbol, value);
        }

        /// <summary>Gets or sets the number of visible columns.</summary>
        public int Columns
        {
            get => ImmediateValueOrDefault<int>(ColumnsSymbol);
            set => SetOrReplaceImmediateValue(ColumnsSymbol, value);
        }

        /// <inheritdoc />
        public int VisibleRows
        {
            get => Rows;
            set => Rows = value;
        }

        /// <inheritdoc />
        public int VisibleColumns
        {
            get => Columns;
            set => Columns = value;
        }

        /// <inheritdoc />
        public SMOrientation Orientation
        {
            get => ImmediateValueOrDefault<SMOrientation>(OrientationSymbol);
            set => SetOrReplaceImmediateValue(OrientationSymbol, value);
        }

        /// <summary>Gets or sets whether the index editor is shown.</summary>
        public Visibility IndexVisibility
        {
            get => ImmediateValueOrDefault<Visibility>(IndexVisibilitySymbol);
            set => SetOrReplaceImmediateValue(IndexVisibilitySymbol, value);
        }

        /// <inheritdoc />
        public double IndexEditorWidth
        {
            get => ImmediateValueOrDefault<double>(IndexEditorWidthSymbol);
            set => SetOrReplaceImmediateValue(IndexEditorWidthSymbol, value);
        }

        /// <summary>Gets or sets when the horizontal scroll bar is shown.</summary>
        public SMScrollBarVisibility HorizontalScrollBarVisibility
        {
            get => ImmediateValueOrDefault<SMScrollBarVisibility>(HorizontalScrollBarVisibilitySymbol);
            set => SetOrReplaceImmediateValue(HorizontalScrollBarVisibilitySymbol, value);
        }

        /// <summary>Gets or sets when the vertical scroll bar is shown.</summary>
        public SMScrollBarVisibility VerticalScrollBarVisibility
        {
            get => ImmediateValueOrDefault<SMScrollBarVisibility>(VerticalScrollBarVisibilitySymbol);
            set => SetOrReplaceImmediateValue(VerticalScrollBarVisibilitySymbol, value);
        }

        /// <inheritdoc />
        public Directionality Directionality
        {
            get => ImmediateValueOrDefault<Directionality>(DirectionalitySymbol);
            set => SetOrReplaceImmediateValue(DirectionalitySymbol, value);
        }

        /// <summary>
        /// Gets or sets the array's data type (an array of the element's type, of rank <see cref="Dimensions"/>).
        /// Setting an array type of another rank sets <see cref="Dimensions"/> to it.
        /// </summary>
        public ValriTor RepresentationType
        {
            get => ImmediateValueOrDefault<ValriTor>(ArrayTypeSymbol);
            set
            {
                SetOrReplaceImmediateValue(ArrayTypeSymbol, value);
                if (value != null && value.IsArray() && value.GetRank() != Dimensions)
                {
                    SetOrReplaceImmediateValue(DimensionsSymbol, value.GetRank());
                }
            }
        }

        /// <summary>
        /// Gets whether the array follows the type of the data it is bound to (see <see cref="ShouldAdaptToType"/>).
        /// </summary>
        public bool AdaptsToType => _adaptToType;

        /// <inheritdoc />
        public void ShouldAdaptToType(bool adapt)
        {
            _adaptToType = adapt;
        }

        /// <summary>
        /// Gets the default value of the array's element: the array's <see cref="DefaultElementValue"/>.
        /// </summary>
        /// <param name="child">The control.</param>
        /// <returns>The provider, or null for a control that is not the array's element.</returns>
        public IDefaultValueProvider GetDefaultValueProviderForChild(UIModel child)
        {
            return child != null && child == ArrayElement ? new ArrayViewerDefaultValueProvider(this) : null;
        }

        /// <summary>
        /// Makes the array type of this array for an element type: an array of it with this array's dimensions.
        /// </summary>
        /// <param name="elementType">The element's type.</param>
        /// <returns>The array type.</returns>
        public ValriTor CreateArrayTypeFromElementType(ValriTor elementType)
        {
            return elementType.MakeArray(Dimensions);
        }
    }
}
