/*
 * ArrayLiteral is a diagram literal whose array value and type follow a child literal component
 * that serves as the array element. Changes to the element, rank, fixed size or representation
 * type all go through UpdateDataAndTypeInformation. It builds an array type from the element's
 * type and, only when that differs from the current DataType, stores it, adjusts visible rows and
 * columns, re-derives the default element value and converts the stored data. The default element
 * value, orientation and visible extents live in an IArrayBehavior found through QueryService. The
 * class also acts as a view-element parent exposing zero or one child, and as a merge target that
 * adds dropped literals and labels as components.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Literal for array.
    /// </summary>
    public class ArrayLiteral : Literal, IArrayModel, IViewElementParent, IMergeTarget
    {
        /// <summary>
        /// The Xml element name.
        /// </summary>
        private const String ElementName = "ArrayLiteral";

        /// <summary>
        /// Gets the Xml name of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Falls back to a DefaultSearchableService built on this literal when the base
                // offers no searchable node.
                var node = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                // Clears the node's child elements so the array element is not listed as a
                // separate search child of this literal.
                node.ChildElements = Enumerable.Empty<Element>();
                // Gives the element type text the same suffix as SpecificKind, so search and kind
                // strings agree.
                node.ElementType = AppendArrayElementType(node.ElementType);
                return new QueryResult<T>(node as T);
            }

            return base.QueryService<T>();
        }

        /// <inheritdoc />
        public override string SpecificKind => AppendArrayElementType(base.SpecificKind);

        /// <summary>
        /// Adds a suffix only when the array element is a Literal with a ModelBehavior. An integer
        /// element always gives ".IntegerArray" whatever its behavior, so "ArrayLiteral" becomes
        /// "ArrayLiteral.IntegerArray". Otherwise the behavior's type name goes through
        /// TrimBehaviorIncludeAppendix. With no element, or an element without a behavior, the kind
        /// is returned unchanged.
        /// </summary>
        private string AppendArrayElementType(string kind)
        {
            if (ArrayElement is Literal literal && literal.ModelBehavior != null)
            {
                if (literal.DataType.IsInteger())
                {
                    return $"{kind}.IntegerArray";
                }
                return kind + "." + TrimBehaviorIncludeAppendix(literal.ModelBehavior.GetType().Name, true);
            }
            return kind;
        }

        /// <summary>
        /// Create element from a serialized format.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static ArrayLiteral Create(IElementCreateInfo elementCreateInfo)
        {
            var obj = new ArrayLiteral();
            // Initialize applies the serialized element data after default construction; this
            // method is the entry the XML parser reaches through the factory attribute.
            obj.Initialize(elementCreateInfo);
            return obj;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayLiteral"/> class.
        /// </summary>
        public ArrayLiteral()
        {
        }

        /// <summary>
        /// Gets or sets the binary data in the expected format for this Element.
        /// </summary>
        public override Object Data
        {
            get { return base.Data; }
            set
            {
                var clusterData = value as ClusterFieldCollection;
                // A ClusterFieldCollection is stored as the array from its ToArray, and any other
                // value, null included, is passed to SetDataCore unchanged.
                SetDataCore(clusterData?.ToArray() ?? value);
            }
        }

        /// <summary>
        /// Gets or sets the element component which represents the element in the array.
        /// </summary>
        public ILiteralModel ArrayElement
        {
            get
            {
                // The element is the first component implementing ILiteralModel, or null when
                // there is none.
                return Components.OfType<ILiteralModel>().FirstOrDefault();
            }
            set
            {
                var existingElement = ArrayElement;

                if (existingElement != null)
                {
                    // The current element is removed before the new one is added, so the getter
                    // finds the new value rather than the old one.
                    RemoveComponent(existingElement as Element);
                }
                if (value != null)
                {
                    AddComponent(value as Element);
                    var formatBehavior = value.QueryService<INumericBehavior>().FirstOrDefault();
                    if(formatBehavior != null)
                    {
                        // A numeric element is switched to exact interpretation when it becomes
                        // the array element.
                        formatBehavior.Interpretation = LiteralInterpretation.Exact;
                    }
                }

                // The default element value is copied from the new element first, and the type is
                // then rebuilt with typesAreEqual set to true, so the default just copied is kept
                // rather than converted from the previous element type.
                UpdateDefaultValueFromElement();
                UpdateDataAndTypeInformation(value, Dimensions, IsFixedSize, FixedSize, true);
            }
        }
        /// <summary>
        /// Ensures that the Element has all the supporting diagram substructure which is required.
        /// </summary>
        /// <param name="hints">An opaque value which can influence how the view is created.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);

            // Snap the literal so that its output terminal hotspot lies on the grid
            if (OutputTerminal != null && OwningDiagram != null)
            {
                // The offset moves the whole literal so that its output terminal hotspot lands on
                // a grid point, which runs only after the base view exists.
                var snapOffset = StockDiagramGeometries.GetSnapToGridOffset(OutputTerminal.HotspotDiagramPoint.Point);
                TopLeft = TopLeft.OffsetBy(snapOffset.X, snapOffset.Y);
            }
        }

        private IArrayBehavior ArrayBehavior
        {
            // Re-queried on every access and can be null, which the default-value members check
            // for.
            get { return this.QueryService<IArrayBehavior>().FirstOrDefault(); }
        }

        private void UpdateDefaultValueFromElement()
        {
            // With both an element and a behavior, the element's own data and type become the
            // default element value.
            if (ArrayElement != null && ArrayBehavior != null)
            {
                ArrayBehavior.SetDefaultElementValue(ArrayElement.Data, ArrayElement.DataType);
            }
            else if (ArrayBehavior != null)
            {
                object defaultValue;
                ValriTor defaultType;

                // Without an element, the default comes from the element type of the current array
                // type. A non-array type gives a Void type and a null value.
                if (DataType.IsArray())
                {
                    defaultType = DataType.GetElementType();
                    defaultValue = defaultType.CreateDefaultValueOrNullIfNone();
                }
                else
                {
                    defaultType = SolvaNia.Void;
                    defaultValue = null;
                }
                ArrayBehavior.SetDefaultElementValue(defaultValue, defaultType);
            }
        }

        /// <summary>
        /// Update DataType in Array model to have the same type as element.
        /// </summary>
        public void UpdateTypeFromElement()
        {
            // Keeps the current rank and fixed size, and passes typesAreEqual as false, so a
            // changed element type converts the existing default element value.
            UpdateDataAndTypeInformation(ArrayElement, Dimensions, IsFixedSize, FixedSize);
        }

        /// <summary>
        /// Array is child of Cluster which has a non-default value, has custom type definition and not trivial cluster
        /// then Type definition cannot warrant reject
        /// </summary>
        protected override bool ShouldRejectTypeDefinitionUpdateToPreserveCustomData(ValriTor newType)
        {
            // Rejects only when all three hold: the elements are clusters, the typedef helper asks
            // to reject, and the data is not default. Otherwise the base class decides.
            if (DataType.GetElementType().IsCluster() &&
                TypeDefinitionSupport.ShouldRejectTypeDefinitionUpdateToPreserveCustomData(DataType, newType) &&
                !IsDataValueDefault)
            {
                return true;
            }
            return base.ShouldRejectTypeDefinitionUpdateToPreserveCustomData(newType);
        }

        /// <summary>
        /// Returns whether the array has an invalid literal hierarchy.
        /// </summary>
        protected override bool DoesChildTypeResultInInvalidLiteralHierarchy(ValriTor childType)
        {
            // An array literal cannot hold an array directly as its element, so any array child
            // type makes the hierarchy invalid.
            if (childType.IsArray())
            {
                return true;
            }
            return base.DoesChildTypeResultInInvalidLiteralHierarchy(childType);
        }

        #region IArrayModel Interface Members

        /// <inheritdoc />
        Element IArrayModel.ArrayElement
        {
            get
            {
                return ArrayElement as Element;
            }
            set
            {
                ArrayElement = value as ILiteralModel;
            }
        }

        /// <inheritdoc />
        public int Dimensions
        {
            // A non-array DataType, such as unset, reports one dimension.
            get { return (DataType.IsArray()) ? DataType.GetRank() : 1; }
            set
            {
                if (value != Dimensions)
                {
                    // The fixed size is passed as Empty, so UpdateDataAndTypeInformation pads it
                    // with leading 1s. A fixed-size literal going from one to two dimensions gets
                    // sizes [1, 1].
                    UpdateDataAndTypeInformation(ArrayElement, value, IsFixedSize, ArrayElementIndex.Empty);
                    IArrayModel me = this;
                    // Runs after the type change so the visible rows or columns fit a rank that
                    // has become 1.
                    me.AdjustVisibleRowsOrColumnsWhenDimensionChangesToOne();
                }
            }
        }

        /// <inheritdoc />
        public ValriTor RepresentationType
        {
            get { return DataType; }
            set
            {
                // Only the rank, fixedness and sizes are taken from the given type. The element
                // type is still taken from ArrayElement.
                var dimensions = value.IsArray() ? value.GetRank() : 1;
                var isFixedSize = value.IsFixedSizeArray();
                var fixedSize = isFixedSize ? new ArrayElementIndex(value.GetRankSizes().Select(x => (int)x)) : ArrayElementIndex.Empty;
                UpdateDataAndTypeInformation(ArrayElement, dimensions, isFixedSize, fixedSize);
            }
        }

        /// <inheritdoc />
        public Object DefaultElementValue
        {
            get
            {
                if (ArrayBehavior != null)
                {
                    // With a behavior, its stored default wins. Otherwise a fresh default of the
                    // element type is made on each read, or null for a non-array type.
                    return ArrayBehavior.DefaultElementValue;
                }
                if (DataType.IsArray())
                {
                    return DataType.GetElementType().CreateDefaultValue();
                }
                return null;
            }
            set
            {
                if (ArrayBehavior != null)
                {
                    // Ignored when there is no behavior. The type passed is the current element
                    // type, which is Void for a non-array DataType.
                    ArrayBehavior.SetDefaultElementValue(value, ElementType);
                }
            }
        }

        /// <inheritdoc />
        public void ShouldAdaptToType(bool adapt)
        {
        }

        /// <inheritdoc />
        public double IndexEditorWidth
        {
            get { return ArrayBehavior.IndexEditorWidth; }
            set { ArrayBehavior.IndexEditorWidth = value; }
        }

        /// <inheritdoc />
        public Object ArrayData
        {
            get { return Data; }
        }

        /// Represents Orientation - Horizontal or Vertical
        /// Horizontal means new array items are added horizontally
        /// Vertical means new array items are added vertically
        SMOrientation IArrayModel.Orientation
        {
            get { return ArrayBehavior.Orientation; }
            set { ArrayBehavior.Orientation = value; }
        }

        /// <summary>
        /// Gets the numbers of visible rows.
        /// </summary>
        int IArrayModel.VisibleRows
        {
            get { return ArrayBehavior.VisibleRows; }
            set
            {
                ArrayBehavior.VisibleRows = value;
            }
        }

        /// <summary>
        /// Gets the visible columns.
        /// </summary>
        int IArrayModel.VisibleColumns
        {
            get { return ArrayBehavior.VisibleColumns; }
            set
            {
                ArrayBehavior.VisibleColumns = value;
            }
        }
        #endregion IArrayModel Interface Members

        #region Private Helpers
        internal bool IsFixedSize => DataType.IsFixedSizeArray();

        internal ArrayElementIndex FixedSize
        {
            get
            {
                // Rebuilt from the type's rank sizes on each read, cast to int; a non-fixed array
                // gives Empty.
                return IsFixedSize ? new ArrayElementIndex(DataType.GetRankSizes().Select(x => (int)x)) : ArrayElementIndex.Empty;
            }
            set
            {
                if (value != FixedSize)
                {
                    // Uses the current fixedness, so on a non-fixed array the new sizes do not
                    // reach the type, which is built with MakeArray.
                    UpdateDataAndTypeInformation(ArrayElement, Dimensions, IsFixedSize, value);
                }
            }
        }

        void UpdateDataAndTypeInformation(ILiteralModel element, int rank, bool isFixedSize, ArrayElementIndex fixedSize)
        {
            // Passes typesAreEqual as false, so a changed element type converts the default value.
            UpdateDataAndTypeInformation(element, rank, isFixedSize, fixedSize, false);
        }

        /// <summary>
        /// <param name="typesAreEqual">If this is a hint when the types are the same.  If so we want to use the default value as is rather than attempting to convert it.</param>
        /// </summary>
        void UpdateDataAndTypeInformation(ILiteralModel element, int rank, bool isFixedSize, ArrayElementIndex fixedSize, bool typesAreEqual)
        {
            // Typedef types are left alone: the type, data and default value stay as they are.
            if (DataType.IsTypedef())
            {
                return;
            }

            // With no element the array is built over Void.
            var elementType = element != null ? element.DataType : SolvaNia.Void;

            ValriTor type;

            if (isFixedSize)
            {
                // The sizes are fitted only when the rank changes; otherwise the given sizes are
                // used as they are.
                if (Dimensions != rank)
                {
                    var fixedSizeList = fixedSize.IndexData.ToList();

                    // Trims or pads at the front until the count matches the rank. Sizes [3, 4] at
                    // rank 1 become [4], and [5] at rank 3 becomes [1, 1, 5].
                    while (fixedSizeList.Count != rank)
                    {
                        if (fixedSizeList.Count > rank)
                        {
                            fixedSizeList.RemoveAt(0);
                        }
                        else
                        {
                            fixedSizeList.Insert(0, 1);
                        }
                    }
                    fixedSize = new ArrayElementIndex(fixedSizeList);
                }
                type = elementType.MakeFixedSizeArray(fixedSize.IndexData.ToArray());
            }
            else
            {
                type = elementType.MakeArray(rank);
            }

            // When the rebuilt type equals the current one, nothing else runs: the data, default
            // and visible extents are untouched.
            if (!type.Equals(DataType))
            {
                var oldElementType = DataType;
                // oldElementType holds the whole previous DataType. prevastedValueType is that
                // type's element type when it was a collection, else Unset, and is the source type
                // for converting the default.
                var prevastedValueType = !oldElementType.IsUnset() && oldElementType.IsCollection() ? oldElementType.GetElementType() : ValriTor.Unset;

                DataType = type;

                // A previous type that was not an array counts as rank int.MaxValue, so a change
                // from a non-array type always registers as a rank change.
                var oldRank = oldElementType.IsArray() ? oldElementType.GetRank() : int.MaxValue;

                //We enlist the array literal's property changed event only when a rank changes 
                //This is an optimization to prevent pushing undos in cases where the array's data is changed,
                //which doesn't cause the data payload to change
                if (oldRank != rank)
                {
                    TransactionRecruiter.EnlistPropertyChanged(this, "Dimensions");
                }
                IArrayModel me = this;
                // Receives both ranks so the row and column counts can follow the change of rank.
                me.AdjustVisibleRowsAndColumnsWhenDimensionChanges(oldRank,rank);

                if (!type.IsVoid())
                {
                    var value = DefaultElementValue;

                    // Attempt to coerce DefaultValue into new ElementType.
                    if (value == null || DataType.IsUnset() || !DataType.IsCollection() || (!typesAreEqual && !prevastedValueType.Equals(DataType.GetElementType())))
                    {
                        // The old default is converted from the previous element type when both
                        // are usable. Otherwise it becomes a fresh default of the new element
                        // type, or null for a Void element.
                        if (!elementType.IsOrContainsVoid() && value != null && !prevastedValueType.IsUnset())
                        {
                            DefaultElementValue = DataServices.TryConvertDataOrDefaultValue(prevastedValueType, DefaultElementValue, elementType);
                        }
                        else
                        {
                            DefaultElementValue = !elementType.IsVoid() ? elementType.CreateDefaultValue() : null;
                        }
                    }
                    // Runs after the default is settled, because the padding of fixed-size data
                    // reads DefaultElementValue.
                    UpdateData(elementType, oldElementType, isFixedSize, fixedSize);
                }
                else
                {
                    DefaultElementValue = null;
                }
            }
        }

        void UpdateData(ValriTor elementType, ValriTor oldType, bool isFixedSize, ArrayElementIndex fixedSize)
        {
            if (!elementType.IsVoid())
            {
                var oldLength = 0;

                // The old length is read before conversion, so padding can tell which cells held
                // data before.
                if (isFixedSize && Data != null)
                {
                    oldLength = (Data as Array).Length;
                }

                // The stored data is converted from the previous whole type to the new DataType.
                Data = DataServices.TryConvertDataOrDefaultValue(oldType, Data, DataType);
                if (isFixedSize)
                {
                    if (Data == null)
                    {
                        // A fixed-size array whose conversion gave null gets a freshly allocated
                        // default array.
                        Data = DataType.CreateAllocatedDefaultArrayValueForEditTime();
                    }
                    // The cell count is the product of the fixed sizes: [2, 3] gives 6, and Empty
                    // gives 1.
                    PopulateDataWithDefaultValueForFixedSizeArray(fixedSize.IndexData.Aggregate(1, (current, index) => current * index), oldLength);
                }
            }
            else
            {
                // A Void element type drops the stored data.
                ClearData();
            }
        }

        private void PopulateDataWithDefaultValueForFixedSizeArray(int fixedSizeCount, int originalAllocatedArrayCellCount)
        {
            // Pads only when the fixed size holds more cells than the array had before. From 4
            // cells to sizes [2, 3], cells 5 and 6 are filled.
            if (Data != null && fixedSizeCount > originalAllocatedArrayCellCount)   //populate only if original array did not meet the fixed size requirement for this panel
            {
                var array = Data as Array;
                var firstIndex = ArrayElementIndex.GetFirstIndex(array);
                var lastIndex = ArrayElementIndex.GetLastIndex(array);

                var defaultValue = DefaultElementValue;

                // A 1-based counter over cells in the order EnumerateIndexBlock yields. Cells past
                // the original count get the default element value, and earlier cells keep their
                // data.
                int i = 1;
                foreach (var index in ArrayElementIndex.EnumerateIndexBlock(firstIndex, lastIndex))
                {
                    if (i > originalAllocatedArrayCellCount)
                    {
                        index.SetArrayValue(array, defaultValue);
                    }
                    i++;
                }
            }
        }

        #endregion Private Helpers

        #region IViewElementParent Interface Members

        /// <inheritdoc />
        public void AddChild(IViewElement child)
        {
            // Only supporting a single child in Array Literal
            if (ArrayElement == null)
            {
                // A child is taken only when there is no element yet; later children are ignored.
                ArrayElement = child as ILiteralModel;
            }
        }

        /// <inheritdoc />
        public void MoveChild(int index, IViewElement child)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public void InsertChild(int index, IViewElement child)
        {
            // The index is ignored because the literal holds at most one child through this path.
            AddChild(child);
        }

        /// <inheritdoc />
        public void RemoveChild(IViewElement child)
        {
            // Only the current element is removed; any other child is ignored.
            if (child == ArrayElement)
            {
                ArrayElement = null;
            }
        }

        /// <inheritdoc />
        public IEnumerable<IViewElement> Children
        {
            get
            {
                if (ArrayElement != null)
                {
                    // Yields nothing when there is no element, otherwise exactly that element.
                    yield return ArrayElement as IViewElement;
                }
            }
        }
        #endregion IViewElementParent Interface Members

        private ValriTor ElementType => DataType.IsArray() ? DataType.GetElementType() : SolvaNia.Void;

        /// <inheritdoc />
        protected override void OnComponentRemoved(Element component)
        {
            base.OnComponentRemoved(component);
            if (component is Literal)
            {
                // Removing a literal component resets the visible extent to a single row and
                // column.
                ArrayBehavior.VisibleRows = 1;
                ArrayBehavior.VisibleColumns = 1; 
            }
            // The type is then rebuilt from whichever literal component remains first. With none
            // left, a Void element type is used.
            UpdateDataAndTypeInformation(ArrayElement, Dimensions, IsFixedSize, FixedSize);
        }

        /// <inheritdoc />
        public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            var result = new MergeResult
            {
                ElementsAdded = new List<Element>()
            };

            // Only literals and diagram labels are added, and they are added with AddComponent
            // directly, so the default-value and type updates of the ArrayElement setter do not
            // run here.
            foreach (var element in toMerge.Where(element => element is Literal || element is DiagramLabel))
            {
                AddComponent(element);
                result.ElementsAdded.Add(element);
            }
            // ElementsAdded lists exactly the components added, in input order.
            return result;
        }
    }
}
