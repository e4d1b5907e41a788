/*
 * Defines the classic heap object types: the tag attributes map stored heap tags onto the
 * properties, and some types turn themselves into new source-model nodes during post-traversal. A
 * front panel terminal builds a data accessor from its front panel controller's data item, places
 * it using the terminal's bounds and label offset, records the terminal mapping, and may log a
 * warning about path defaults. A global reference with no connector type becomes a local-variable
 * data accessor, bound by argument index to a control in the front panel's root super cluster. An
 * unconfigured global reference gets a placeholder. A global reference with a connector type, and
 * the grow-node family, only report that conversion is not implemented. Grouper and the grow
 * classes hold child lists that the other objects search or count.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;

using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.FrontPanelTerminal)]
    public class FrontPanelTerminal : Terminal
    {
        [HeapTagName(HeapTagName.Bounds)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Rectangle)]
        public Rectangle Bounds { get; set; }

        [HeapTagName(HeapTagName.HotPoint)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Point)]
        public Point HotPoint { get; set; }

        [HeapTagName(HeapTagName.Label)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public Label Label { get; set; }

        /// <summary>
        /// Runs synchronously and returns a completed task. The cast throws InvalidCastException if
        /// Controller is not a FrontPanelController, so the data item is looked up only for real
        /// front panel controls.
        /// </summary>
        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            var controller = (FrontPanelController)Controller;
            var createOptions = ClassicConversionHelpers.DataAccessorOptionsFromController(controller, context.ErrorLog);
            var dataItem = ClassicConversionHelpers.FindDataItem(context, createOptions);
            CreateDataAccessor(context, dataItem, createOptions, controller);

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        private void CreateDataAccessor(BasicObjectConversionContext context, MocCommon.SourceModel.DataItem dataItem, Restricted.Conversion.Classic.Converters.CreateDataAccessorOptions options, FrontPanelController controller)
        {
            // Get the DataAccessor
            var dataAccessor = ClassicConversionHelpers.CreateDataAccessor(dataItem, options, context);
            // The path warning applies only to controls, not indicator-only ones, whose type
            // contains a PathType. It is logged when the default value is not an NIPath (the
            // as-cast yields null) or is a non-empty path. An empty NIPath default produces no
            // message.
            if (controller.IndicatorOnly == false && ClassicConversionHelpers.ContainsType<PathType>(controller.Type))
            {
                var convertedPath = dataItem.DefaultValue as NationalInstruments.DataValues.NIPath;
                if (convertedPath == null || convertedPath.Equals(new NationalInstruments.DataValues.NIPath()) == false)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.PathMayNeedToBeUpdated(ClassicNodeResources.PathTerminal));
                }
            }
            // Set the position and the size of the Terminal.
            context.VirtualInstrument.AddNode(dataAccessor, Bounds, Label);
            context.TerminalMapping.CreateTerminalMapping(this, dataAccessor.Terminal);
            // Set the position and the size of the Label
            var label = dataAccessor.CreateLabel();
            // The classic Hidden flag is inverted, so a hidden label stays invisible on the new
            // node.
            label.Visible = !Label.Hidden;
            var size = ClassicConversionHelpers.GetTextBoxSizeWithDefaults(dataItem.Name);
            // Keeps the label's current origin but resizes it to fit the data item's name, with
            // the helper's default text metrics.
            label.Bounds = new Core.SMRect(label.Bounds.X, label.Bounds.Y, size.Width, size.Height);

            var position = SourceModel.LabelPosition.Right;
            var labelBounds = Label.Bounds;
            // Label.Bounds is an offset from the terminal, as the sum below shows. A vertical
            // position is chosen only when the vertical offset is strictly larger than the
            // horizontal one. For example, (-5,-20) gives Top and (3,25) gives Bottom. (30,10),
            // (-40,0) and ties such as (10,-10) all stay Right, so a label that was on the left
            // also ends up on the right.
            if (Math.Abs(labelBounds.Y) > Math.Abs(labelBounds.X))
            {
                if (labelBounds.Y < 0)
                {
                    position = SourceModel.LabelPosition.Top;
                }
                else if (labelBounds.Y > 0)
                {
                    position = SourceModel.LabelPosition.Bottom;
                }
            }

            SourceModel.LabelHelpers.SetLabelPosition(dataAccessor, position);

            // Converts the label offset to absolute coordinates for auto-layout. For example,
            // terminal Bounds at (100,50) with a label offset of (-10,-20) and size 40x14 give
            // (90,30,40,14), stored under the new label's identifier.
            var labelOriginalBounds = new Core.SMRect(Bounds.X + Label.Bounds.X, Bounds.Y + Label.Bounds.Y, Label.Bounds.Width, Label.Bounds.Height);
            context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(label.Identifier, labelOriginalBounds);
        }

        protected override void ReplaceWithPlaceholder(BasicObjectConversionContext context, string originalName, Reporting.ConversionMessage replacementMessage)
        {
            ClassicConversionHelpers.AddDummyPlaceholderNode(context, this, originalName, replacementMessage);
        }

        public override System.Drawing.Point EstimatedHotpoint
        {
            // The centre of Bounds, using integer division that truncates. For example, Left 10
            // and Right 31 give X 20, and Top 0 and Bottom 15 give Y 7.
            get { return new Point((Bounds.Left + Bounds.Right) / 2, (Bounds.Top + Bounds.Bottom) / 2); }
        }
    }


    [ClassID(ClassID.FXPUnbundle)]
    public class FXPUnbundle : GrowNode
    {
        /// <summary>
        /// Only logs a not-implemented message; no node is produced for this class.
        /// </summary>
        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }

    [ClassID(ClassID.FXPUnbundleDCO)]
    public class FXPUnbundleDCO : BlockDiagramController
    {
        [HeapTagName(HeapTagName.I)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short I { get; set; }
    }

    [ClassID(ClassID.GlobalReference)]
    public class GlobalReference : InstrumentUseCore
    {
        /// <summary>
        /// True only when ConnectorType is null. That case is treated as a local variable, which
        /// converts into a data accessor. Any other global reference is reported as not
        /// implemented.
        /// </summary>
        public bool WillConvert
        {
            get
            {
                return ConnectorType == null;
            }
        }

        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            if (WillConvert)
            {
                // The first terminal's controller supplies the argument index, and the front panel
                // root must be a SuperCluster holding the displays. A missing terminal list entry
                // throws ArgumentOutOfRangeException, and either wrong type throws
                // InvalidStateException.
                var superCluster = context.OldVirtualInstrument.FrontPanel.Root as SuperCluster;
                var controller = Terminals[0].Controller as InstrumentUseController;

                if (superCluster == null)
                {
                    throw new InvalidStateException("Expected SuperCluster in the FrontPanel root");
                }

                if (controller == null)
                {
                    throw new InvalidStateException("Expected InstrumentUseController in the GlobalReference");
                }

                // An ArgumentIndex of -1 means the variable was never bound to a control, so a
                // placeholder with an unsupported message is added instead. Any other index must
                // be valid in DataDisplays and refer to a FrontPanelController, or the indexer or
                // the cast throws.
                if (controller.ArgumentIndex != -1)
                {
                    var control = (FrontPanelController)superCluster.DataDisplays[controller.ArgumentIndex];
                    // The boolean passed is true when the first terminal's direction is Output, so
                    // the accessor's direction follows the classic terminal's.
                    var dataAccessor = ClassicConversionHelpers.CreateDataAccessor(ClassicConversionHelpers.FindDataItem(context, ClassicConversionHelpers.DataAccessorOptionsFromController(control, context.ErrorLog)), Terminals[0].Direction == SourceModel.Direction.Output, context);
                    // The mapper maps classic terminal index 0 to the accessor's single terminal.
                    ClassicConversionHelpers.AddNode(context, this, dataAccessor, Bounds, new GlobalReferenceDataAccessorTerminalMapper(dataAccessor));
                    InitializeLocalVariable(dataAccessor);
                }
                else
                {
                    ReplaceWithPlaceholderNode(context, ClassicNodeResources.LocalVariable, ConversionMessageFactory.UnconfiguredLocalVariableNotSupported());
                }
            }
            else
            {
                // First() throws if Terminals is empty. When the first terminal has no name, the
                // message carries only the file name.
                string name = Terminals.First().TerminalName;
                if (string.IsNullOrEmpty(name))
                {
                    NotImplemented(context, ClassicNodeResources.Global + ": " + FileName);
                }
                else
                {
                    NotImplemented(context, string.Format(CultureInfo.CurrentCulture, ClassicNodeResources.Global + ": '{0}' in {1}", name, FileName));
                }
            }

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        private void InitializeLocalVariable(MocCommon.SourceModel.DataAccessor dataAccessor)
        {
            // Make sure the label is visible and on the right
            SourceModel.LabelHelpers.SetLabelVisible(dataAccessor, true);
            SourceModel.LabelHelpers.SetLabelPosition(dataAccessor, SourceModel.LabelPosition.Right);
        }

        /// <summary>
        /// Maps exactly one pair: terminal index 0 to the identifier of the accessor's terminal.
        /// </summary>
        private class GlobalReferenceDataAccessorTerminalMapper : INodeTerminalMapper
        {
            private readonly MocCommon.SourceModel.DataAccessor _dataAccessor;

            public GlobalReferenceDataAccessorTerminalMapper(MocCommon.SourceModel.DataAccessor dataAccessor)
            {
                _dataAccessor = dataAccessor;
            }

            /// <summary>
            /// Yields lazily, so the accessor's terminal identifier is read when the pairs are
            /// enumerated, not when the mapper is built.
            /// </summary>
            IEnumerable<KeyValuePair<byte, string>> INodeTerminalMapper.GetTerminalPairs()
            {
                yield return new KeyValuePair<byte, string>(0, _dataAccessor.Terminal.TerminalIdentifier);
            }
        }
    }

    [ClassID(ClassID.GraphSplitBar)]
    public class GraphSplitBar : Part
    {
        [HeapTagName(HeapTagName.CRectAbove)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short CRectAbove { get; set; }

        [HeapTagName(HeapTagName.CRectBelow)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short CRectBelow { get; set; }
    }

    [ClassID(ClassID.Grid)]
    public class Grid : Grouper
    {
        [HeapTagName(HeapTagName.NumFrozenRows)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int NumFrozenRows { get; set; }

        [HeapTagName(HeapTagName.NumFrozenCols)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int NumFrozenCols { get; set; }

        [HeapTagName(HeapTagName.Label)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public Label GridLabel { get; set; }

        [HeapTagName(HeapTagName.LabelPosRow)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int LabelPosRow { get; set; }

        [HeapTagName(HeapTagName.LabelPosCol)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int LabelPosCol { get; set; }

        [HeapTagName(HeapTagName.GridFlags)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int GridFlags { get; set; }
    }

    [ClassID(ClassID.Grouper)]
    public class Grouper : Part
    {
        /// <summary>
        /// Returns the first entry in Parts that is a Part with the given PartID, skipping entries
        /// of any other type. It returns null when none matches.
        /// </summary>
        public BasicObject FindPart(PartID partID)
        {
            return Parts.Find(p => p is Part && ((Part)p).PartID == partID);
        }

        internal override IEnumerable<BasicObject> Children
        {
            get { return Parts; }
        }

        /// <summary>
        /// Searched again on every access instead of being cached. It is null when no label part
        /// exists or when the matching part is not a Label.
        /// </summary>
        public Label Label
        {
            get { return FindPart(PartID.Label) as Label; }
        }

        /// <summary>
        /// Defaults to true; subclasses can override it to report that control reference node
        /// conversion is unsupported.
        /// </summary>
        internal virtual bool IsControlReferenceNodeConversionSupported
        {
            get { return true; }
        }

        /// <summary>
        /// Starts empty and has no setter, so the list is filled in place and Children always
        /// returns this same instance.
        /// </summary>
        [HeapTagName(HeapTagName.Parts)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<BasicObject> Parts { get; } = new List<BasicObject>();
    }

    [ClassID(ClassID.GrowArray)]
    public abstract class GrowArray : GrowNode
    {
        /// <summary>
        /// Marked abstract yet still overrides post-traversal, so every derived array reports not
        /// implemented unless it overrides again.
        /// </summary>
        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }

    [ClassID(ClassID.GrowNode)]
    public abstract class GrowNode : Node, IGrowableNode
    {
        [HeapTagName(HeapTagName.AggregateController)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public DataController AggregateController { get; set; }
        /// <summary>
        /// Defaults to the number of entries in Controllers; derived nodes may override it. It is 0
        /// when the list is empty.
        /// </summary>
        public virtual int ChunkCount
        {
            get { return Controllers.Count; }
        }

        /// <summary>
        /// The base behaviour for every grow node that does not override it is to log not
        /// implemented and produce no node.
        /// </summary>
        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        [HeapTagName(HeapTagName.Controllers)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<DataController> Controllers { get; } = new List<DataController>();
    }

    [ClassID(ClassID.GrowViewObj)]
    public class GrowViewObject : BasicObject
    {
        [HeapTagName(HeapTagName.IconBounds)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Rectangle)]
        public Rectangle IconBounds { get; set; }

        [HeapTagName(HeapTagName.HoodBounds)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Rectangle)]
        public Rectangle HoodBounds { get; set; }

        [HeapTagName(HeapTagName.GrowAreaBounds)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Rectangle)]
        public Rectangle GrowAreaBounds { get; set; }

        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.GVHoodTermWidth)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int HoodTermWidth { get; set; }

        [HeapTagName(HeapTagName.GVGrowTermsInfo)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
        [SpecialParserType("ReadAndIgnoreStructArraySpecialParser")]
        public object GrowTermsInfo { get; set; }

        [HeapTagName(HeapTagName.GVMinGVWidth)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int MinWidth { get; set; }

        [HeapTagName(HeapTagName.GVNGrowTerms)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int GrowTerms { get; set; }

        [HeapTagName(HeapTagName.GVNMaxGrowTerms)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int MaxGrowTerms { get; set; }

        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        [HeapTagName(HeapTagName.GrowTermsList)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<BasicObject> GrowTermsList { get; } = new List<BasicObject>();
    }

    /// <summary>
    /// AllowMultiple lets one property carry several tag names. Inherited is false, so overriding
    /// properties must repeat the attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public class HeapTagNameAttribute : Attribute
    {
        private HeapTagName _id;

        /// <summary>
        /// The tag identifier is fixed at construction and exposed read-only through ID.
        /// </summary>
        public HeapTagNameAttribute(HeapTagName field)
        {
            _id = field;
        }

        public HeapTagName ID
        {
            get { return _id; }
        }
    }

    [ClassID(ClassID.HGrowNode)]
    public class HGrowNode : GrowNode
    {
        [HeapTagName(HeapTagName.NodeName)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ShortPascalString)]
        public string Name { get; set; }

        [HeapTagName(HeapTagName.ObjectManagerID)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ObjectManagerId)]
        public BaseType ObjectManagerID { get; set; }

        [HeapTagName(HeapTagName.DataDisplay)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObjectOtherHeap)]
        public BasicObject LinkedFPObj { get; set; }

        /// <summary>
        /// Overrides with the same not-implemented behaviour as GrowNode, so no node is created for
        /// this class.
        /// </summary>
        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        [HeapTagName(HeapTagName.PermanentControllers)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<DataController> PermanentControllers { get; } = new List<DataController>();
    }
}
