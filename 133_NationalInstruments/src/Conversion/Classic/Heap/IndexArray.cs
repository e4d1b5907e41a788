using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.SourceModel;
using Point = System.Drawing.Point;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents a LV array control or indicator.
    /// </summary>
    [ClassID(ClassID.IndexArray)]
    public class IndexArray : DataDisplay
    {
        /// <summary>
        /// The default element of an IndexArray
        /// </summary>
        [HeapTagName(HeapTagName.DefaultData)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
        [SpecialParserType("DDOOrDCOValueTypeParserIndexArray")]
        public ClassicValue DefaultData { get; set; }

        /// <summary>
        /// Data Display/Controller Object containing the display properties for a single element of an IndexArray
        /// </summary>
        [HeapTagName(HeapTagName.DataDisplay)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public DataDisplay Ddo { get; set; }

        /// <summary>
        /// All the children of an IndexArray
        /// </summary>
        internal override IEnumerable<BasicObject> Children
        {
            // Parts that are DataDisplays are dropped and only Ddo is added back, so the element
            // display is visited once even if it also appears among Parts; when Ddo is null the
            // array has no element child.
            get
            {
                var children = Parts.Where(part => !(part is DataDisplay)).ToList();
                if (Ddo != null)
                {
                    children.Add(Ddo);
                }
                return children;
            }
        }

        /// <summary>
        /// The size of the array being displayed on the Front Panel or Block Diagram
        /// </summary>
        [HeapTagName(HeapTagName.NRC)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Point)]
        public Point NRC { get; set; }

        /// <summary>
        /// The origin of the array being displayed on the Front Panel or Block Diagram
        /// </summary>
        [HeapTagName(HeapTagName.ORC)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Point)]
        public Point ORC { get; set; }

        /// <summary>
        /// The offset of the array in the dataspace
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        /// <summary>
        /// The FPGA implementation of the array, either RAM based or immediate
        /// </summary>
        [HeapTagName(HeapTagName.FpgaImplementation)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short FpgaImplementation { get; set; }

        /// <summary>
        /// A bool determining if the index should wrap around outside of the bounds
        /// </summary>
        [HeapTagName(HeapTagName.FpgaEnableBoundsMux)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.FirstType)]
        public bool FpgaEnableBoundMux { get; set; }

        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        [HeapTagName(HeapTagName.IsInterface)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.FirstType)]
        public bool IsInterface { get; set; }

        /// <summary>
        /// The indexes into the nested array
        /// </summary>
        [HeapTagName(HeapTagName.ArrayIndexes)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32Seq)]
        public int[] ArrayIndexes { get; set; }

        /// <summary>
        /// The starting selection indexes into the nested array
        /// </summary>
        [HeapTagName(HeapTagName.ArraySelectionStart)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32Seq)]
        public int[] ArraySelectionStart { get; set; }

        /// <summary>
        /// The ending selection indexes into the nested array
        /// </summary>
        [HeapTagName(HeapTagName.ArraySelectionEnd)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32Seq)]
        public int[] ArraySelectionEnd { get; set; }

        private bool _containerContextPushed;

        internal override void OnBinaryParsingFinished()
        {
            base.OnBinaryParsingFinished();

            if (Ancestors.OfType<BlockDiagramConstant>().Any())
            {
                // On a block diagram constant the stored NRC and ORC are relative to the center of
                // the constant, so both are shifted by the center of its absolute bounds. For
                // bounds (10,20)-(50,60) the center is (30,40), and NRC (2,0) becomes (32,40).
                var absoluteBounds = GetAbsoluteBounds(Bounds);
                var centerPoint = new Point((absoluteBounds.Left + absoluteBounds.Right) / 2, (absoluteBounds.Top + absoluteBounds.Bottom) / 2);
                
                // Point is a struct, so it is copied, offset and assigned back; calling Offset on
                // the property directly would only change a temporary copy.
                var point = NRC;
                point.Offset(centerPoint);
                NRC = point;

                point = ORC;
                point.Offset(centerPoint);
                ORC = point;
            }
        }

        /// <summary>
        /// Returns the container element's IControlContext for the DataDisplay.
        /// Used to try to retrieve the correct label and visibility for the container element.
        /// </summary>
        protected override IControlContext GetContainerElementControlContext(ContainerContext containerContext)
        {
            // Only an array that is a valid container element supplies the context for its
            // element's label and visibility; anything else returns null.
            if (!IsAValidContainerElement || containerContext == null)
            {
                return null;
            }

            return containerContext.ControlContext;
        }

        /// <summary>
        /// Returns the container element's IConstantContext for the DataDisplay.
        /// Used to try to retrieve the correct label and visibility for the container element.
        /// </summary>
        protected override IConstantContext GetContainerElementConstantContext(ConstantContainerContext containerContext)
        {
            if (!IsAValidContainerElement || containerContext == null)
            {
                return null;
            }

            return containerContext.ConstantContext;
        }

        internal override Task<Literal> CreateConstantAsync(BasicObjectConversionContext context, TypeConversionResult result, IConstantContext constantContext)
        {
            // The literal was already created and added in DoPreTraversalForConstantAsync, so it
            // is taken from the current constant container context instead of being built again.
            // It is null if that element is not an ArrayLiteral, and ConfigureConstantAsync then
            // inserts a placeholder node.
            var arrayLiteral = context.VirtualInstrument.CurrentConstantContainerContext.ContainerConstantElement as ArrayLiteral;

            // LabVIEW needs to load the paths in as strings and then convert them
            // LabVIEW also requires the path constants be relative to the code.
            if (ClassicConversionHelpers.ContainsType<PathType>(Type))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.PathMayNeedToBeUpdated(ClassicNodeResources.PathConstant));
            }

            return Task.FromResult<Literal>(arrayLiteral);
        }

        protected override async Task ConfigureConstantAsync(BasicObjectConversionContext context, Literal literal, IConstantContext constantContext)
        {
            await base.ConfigureConstantAsync(context, literal, constantContext);

            var arrayLiteral = literal as ArrayLiteral;
            if (arrayLiteral != null)
            {
                var arrayBehavior = (ArrayBehavior)arrayLiteral.ModelBehavior;
                // NRC holds the last visible index per axis, so one is added to get a count;
                // negative values clamp to one row or column. NRC (2,0) gives 1 row and 3 columns.
                arrayBehavior.VisibleRows = 1 + Math.Max(NRC.Y, 0);
                arrayBehavior.VisibleColumns = 1 + Math.Max(NRC.X, 0);

                // The rank comes from the converted constant type, not from NRC, so arrays of
                // higher rank keep all their dimensions.
                arrayLiteral.Dimensions = constantContext.ConstantDataType.GetRank();

                object value;
                // The default element is set only when stored default data exists; otherwise the
                // literal keeps its own default.
                if (DefaultData.TryGetValue(out value))
                {
                    var elementDataType = literal.DataType.GetElementType();
                    // The element's type mapper is looked up by Ddo, which CreateTypeMapper
                    // registers under that key; a scalar-to-array mapper takes the raw value,
                    // while other mappers take the ClassicValue.
                    var typeMapper = context.ValueConversionContext.DataDisplayTypeManager.GetTypeMapper(Ddo);
                    var scalarToArrayTypeMapper = typeMapper as IScalarToArrayTypeMapper;
                    if (scalarToArrayTypeMapper != null)
                    {
                        arrayLiteral.DefaultElementValue = ClassicConversionHelpers.SanitizeDefaultElementDataForArray(scalarToArrayTypeMapper, context, elementDataType, value);
                    }
                    else
                    {
                        arrayLiteral.DefaultElementValue = await typeMapper.SanitizeDataAsync(context.ValueConversionContext, elementDataType, DefaultData);
                    }
                }

                // Automatically setting the orientation for a vector to make it look nicer (e.g. 1x3 array => horizontal)
                if (arrayBehavior.VisibleColumns == 1 && arrayBehavior.VisibleRows > 1)
                {
                    arrayBehavior.Orientation = NationalInstruments.Core.SMOrientation.Vertical;
                }
                else if (arrayBehavior.VisibleRows == 1 && arrayBehavior.VisibleColumns > 1)
                {
                    arrayBehavior.Orientation = NationalInstruments.Core.SMOrientation.Horizontal;
                }
            }
            else
            {
                var message = ConversionMessageFactory.ErrorInsertingNode();
                // The constant could not be built, so a placeholder node is added on the owner's
                // terminals to keep the diagram wired. This assumes Owner is a DataController.
                ClassicConversionHelpers.AddDummyPlaceholderNode(context, Bounds, (Owner as DataController).Terminals, ClassicNodeResources.BlockDiagramConstant, message, false);
            }
        }

        internal override async Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            // Arrays that are not valid container elements convert as a plain data display. Valid
            // ones open a container context, a constant one when any ancestor is a block diagram
            // constant and a control one otherwise.
            if (!IsAValidContainerElement)
            {
                await base.DoPreTraversalAsync(context);
            }
            else if (Ancestors.OfType<BlockDiagramConstant>().Any())
            {
                await DoPreTraversalForConstantAsync(context);
            }
            else
            {
                DoPreTraversalForControl(context);
            }
        }

        /// <summary>
        /// This must run before the children are traversed, so that the element display is created
        /// inside the array viewer rather than on the panel.
        /// </summary>
        internal void DoPreTraversalForControl(BasicObjectConversionContext context)
        {
            // Create the array control and add it to the front panel
            var containerVisualElement = ArrayViewerModel.Create(SourceModel.ElementCreateInfo.ForNew);
            // Only the top is moved, to 50; the left, width and height from the new model are
            // kept.
            containerVisualElement.Bounds = new SMRect(containerVisualElement.Left, 50, containerVisualElement.Width, containerVisualElement.Height);
            context.VirtualInstrument.AddFrontPanelVisualElement(containerVisualElement);

            // Pushes on a new context for the elements that will live under this array
            // This makes it so all future things are added into the array now
            var containerContext = ContainerContext.CreateContainerContext(context, this, containerVisualElement);
            _containerContextPushed = containerContext != null;
            if (containerContext != null)
            {
                context.VirtualInstrument.PushControlContext(containerContext);
            }
            else
            {
                // When no container context can be made, the viewer that was just added is deleted
                // and no context is pushed, so DoPostTraversalAsync has nothing to pop.
                containerVisualElement.Delete();
            }
        }

        internal async Task DoPreTraversalForConstantAsync(BasicObjectConversionContext context)
        {
            // Create the array constant and add it to the block diagram
            var arrayLiteral = ArrayLiteral.Create(SourceModel.ElementCreateInfo.ForNew);
            
            arrayLiteral.AddLiteralFacade(NationalInstruments.MocCommon.SourceModel.ArrayBehavior.Create(SourceModel.ElementCreateInfo.ForNew));

            arrayLiteral.Width = Bounds.Width;
            arrayLiteral.Height = Bounds.Height;

            // We shouldn't wrap this type conversion since it could change
            // the state of the transaction
            context.VirtualInstrument.CommitTransaction();
            var containerResult = await context.ValueConversionContext.ConvertTypeAsync(this);
            context.VirtualInstrument.BeginTransaction();

            if (!containerResult.Success)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ConstantTypeNotSupported());
            }

            // The converted type is applied even when conversion failed; the failure is only
            // logged.
            arrayLiteral.DataType = containerResult.ConvertedType;

            var constantBounds = Bounds;
            // A nested array constant uses origin-relative bounds, because its position comes from
            // the enclosing constant.
            if (!(Owner is BlockDiagramConstant))
            {
                constantBounds = new Rectangle(0, 0, Bounds.Width, Bounds.Height);
            }
            context.VirtualInstrument.AddNode(arrayLiteral, constantBounds, Label);
            
            // Pushes on a new context for the elements that will live under this array
            // This makes it so all future things are added into the array now
            var containerContext = ConstantContainerContext.CreateConstantContainerContext(this, arrayLiteral, context, containerResult);
            _containerContextPushed = containerContext != null;
            if (containerContext != null)
            {
                context.VirtualInstrument.PushConstantContext(containerContext);
            }
        }

        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            await base.DoPostTraversalAsync(context);

            if (!IsAValidContainerElement || !_containerContextPushed)
            {
                return;
            }

            // Pop off the container context to restore the old context
            if (context.VirtualInstrument.CurrentContainerContext != null)
            {
                context.VirtualInstrument.PopControlContext();
            }
            else if (context.VirtualInstrument.CurrentConstantContainerContext != null)
            {
                context.VirtualInstrument.PopConstantContext();
            }
        }

        internal override TypeMapper CreateTypeMapper(DataDisplayTypeManager dataDisplayTypeManager, ClassicValue data)
        {
            // Degenerate case where it's an empty array of unknown element type
            if (Ddo == null)
            {
                return new TypeMapper(Type);
            }

            // Type information is stored in the IndexArray's Ddo
            ClassicValue defaultElementValue = ClassicValue.DefaultValue;
            object arrayObj;
            if (data.TryGetValue(out arrayObj))
            {
                var array = arrayObj as Array;
                if (array?.Length > 0)
                {
                    // The first element, at index zero in every dimension, stands in for the
                    // element default. A 2D array uses index [0,0]; an empty or non-array value
                    // leaves DefaultValue.
                    var indices = Enumerable.Repeat<int>(0, array.Rank).ToArray();
                    defaultElementValue = new ClassicValue(array.GetValue(indices));
                }
            }

            var ddoTypeMapper = Ddo.CreateTypeMapper(dataDisplayTypeManager, defaultElementValue);
            // The element mapper is registered under Ddo so that ConfigureConstantAsync and
            // ConfigureControlAsync can find it later.
            dataDisplayTypeManager.RegisterTypeMapper(Ddo, ddoTypeMapper);
            return new ArrayTypeMapper(Type, ddoTypeMapper);
        }

        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            // If there is an array container, it is already created
            if (context.VirtualInstrument.CurrentContainerContext != null)
            {
                return Task.FromResult(new ControlCreationResult(context.VirtualInstrument.CurrentContainerContext.ContainerVisualElement as VisualModel));
            }
            else
            {
                return base.CreateControlAsync(context, controlContext);
            }
        }

        protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
        {
            // We need to remove all property bindings if this is the array viewer that was
            // created for the container.
            if (context.DataItemNameScope != null && context.VirtualInstrument.CurrentContainerContext != null)
            {
                var arrayViewer = context.VirtualInstrument.CurrentContainerContext.ContainerVisualElement as VisualModel;
                if (visualModel == arrayViewer)
                {
                    context.VirtualInstrument.RemoveBindingsFromVisualModel(arrayViewer);
                }
            }

            await base.ConfigureControlAsync(context, visualModel, controlContext);

            var arrayModel = visualModel as ArrayViewerModel;
            if (arrayModel != null)
            {
                // This is here because the default value/selected values that get bound
                // aren't always arrays, and we need to make sure we have array data for arrays
                var frontPanelController = this.Owner as FrontPanelController;
                if (frontPanelController != null)
                {
                    // The default element is applied only when the controller's original type is
                    // an array; FirstIndex is still set from ArrayIndexes either way.
                    var arrayType = ClassicConversionHelpers.DataAccessorOptionsFromController(frontPanelController, context.ErrorLog).OriginalDataType as ArrayType;
                    object value;
                    if (this.DefaultData.TryGetValue(out value) && arrayType != null)
                    {
                        var elementDataType = arrayModel.ArrayElement.GetControlType();
                        var typeMapper = context.ValueConversionContext.DataDisplayTypeManager.GetTypeMapper(this.Ddo);
                        var scalarToArrayTypeMapper = typeMapper as IScalarToArrayTypeMapper;
                        if (scalarToArrayTypeMapper != null)
                        {
                            arrayModel.DefaultElementValue = ClassicConversionHelpers.SanitizeDefaultElementDataForArray(scalarToArrayTypeMapper, context, elementDataType, value);
                        }
                        else
                        {
                            arrayModel.DefaultElementValue = await typeMapper.SanitizeDataAsync(context.ValueConversionContext, elementDataType, this.DefaultData);
                        }
                    }
                    arrayModel.FirstIndex = new NationalInstruments.DataValues.ArrayElementIndex(this.ArrayIndexes);
                }

                arrayModel.RepresentationType = controlContext.ControlDataType;
                // This uses the same count rule as for constants, but here X maps to columns and Y
                // to rows of the viewer.
                arrayModel.Columns = 1 + Math.Max(NRC.X, 0);
                arrayModel.Rows = 1 + Math.Max(NRC.Y, 0);

                // Automatically setting the orientation for a vector to make it look nicer (e.g. 1x3 array => horizontal)
                if (arrayModel.Columns == 1 && arrayModel.Rows > 1)
                {
                    arrayModel.Orientation = NationalInstruments.Core.SMOrientation.Vertical;
                }
                else if (arrayModel.Rows == 1 && arrayModel.Columns > 1)
                {
                    arrayModel.Orientation = NationalInstruments.Core.SMOrientation.Horizontal;
                }

                // When a scroll bar or index part is absent, the model keeps its current
                // visibility; a hidden part is hidden, and a shown one becomes Auto or Visible.
                var xScrollBar = FindPart(PartID.XScrollBar);
                if (xScrollBar != null)
                {
                    arrayModel.HorizontalScrollBarVisibility = xScrollBar.Hidden ? SMScrollBarVisibility.Hidden : SMScrollBarVisibility.Auto;
                }

                var yScrollBar = FindPart(PartID.YScrollBar);
                if (yScrollBar != null)
                {
                    arrayModel.VerticalScrollBarVisibility = yScrollBar.Hidden ? SMScrollBarVisibility.Hidden : SMScrollBarVisibility.Auto;
                }

                // Set index visibility
                var indexPart = FindPart(PartID.ArrIndex);
                if (indexPart != null)
                {
                    arrayModel.IndexVisibility = indexPart.Hidden ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }
    }
}
