using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted;
using NationalInstruments.DataValues;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an LV VI std:cluster tag in the x-plat heap.
    /// </summary>
    [ClassID(ClassID.StandardCluster)]
    public class StdCluster : DataDisplay
    {
        /// <summary>
        /// Gets or sets the backing data for <see cref="DataDisplays"/>.
        /// </summary>
        [HeapTagName(HeapTagName.DataDisplays)]
        [TagDataType(TagDataType.List)]
        public List<BasicObject> DataDisplays { get; } = new List<BasicObject>();

        /// <summary>
        /// Gets or sets the backing data for <see cref="ZPlaneList"/>.
        /// </summary>
        [HeapTagName(HeapTagName.ZPlaneList)]
        [TagDataType(TagDataType.List)]
        public List<BasicObject> ZPlaneList { get; } = new List<BasicObject>();

        /// <summary>
        /// Gets or sets the backing data for <see cref="PaneHierachy"/>.
        /// </summary>
        [HeapTagName(HeapTagName.Pane)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject PaneHierachy { get; set; }

        /// <summary>
        /// Gets or sets the saved size of the Cluster.
        /// </summary>
        /// <remarks>
        /// The synchronization option 'std:scaling' was set for this Cluster before the version LabVIEW 2018 was introduced.
        /// To improve backwards compatibility with earlier LabVIEW versions, we will still record the saved size of the
        /// Cluster in the VI's source model.
        /// </remarks>
        [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/StdClust.h#10", Symbol = "StdCluster::m_savedSize")]
        [HeapTagName(HeapTagName.ClustConstSavedSizeRect)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle SavedSize { get; set; }

        /// <summary>
        /// Gets true if the view as icon flag is set.
        /// </summary>
        internal bool ViewAsIcon => (Flags & BasicObjectFlag.IconViewFlags) != 0;

        /// <inheritdoc />
        internal override IEnumerable<BasicObject> Children
        {
            get
            {
                // LabVIEW doesn't number the terminals in a cluster in a depth first order based on their position in the
                // cluster. It numbers them based on the order in which they appear in the VI heap, which seems to be a
                // random order that doesn't match up with what's on the cluster. Because controlGroupers (i.e. data values
                // containing an enum with a value of ControlGrouper) can contain other terminals, it's more convenient
                // to flatten all of the dataDisplays down into a single list. This provides the expected index values.
                var paneZPlaneList = ((Pane)PaneHierachy).ZPlaneList;
                // Breadth-first walk over control groupers. Nested groupers are queued, and only
                // their Cosmetic children are collected, so grouper objects never appear in the
                // result.
                var grouperChildren = new Queue<BasicObject>(paneZPlaneList.Where(basicObject => basicObject.IsControlGrouper()));
                var allChildren = new List<BasicObject>();
                while (!grouperChildren.IsEmpty())
                {
                    var current = grouperChildren.Dequeue();
                    current.Children.Where(basicObject => basicObject.IsControlGrouper()).ForEach(basicObject => grouperChildren.Enqueue(basicObject));
                    allChildren.AddRange(current.Children.OfType<Cosmetic>());
                }

                // Union drops duplicates and keeps the first occurrence, so each object shows up
                // once even if it is reached through more than one grouper.
                var combinedZplane = paneZPlaneList.Where(basicObject => !basicObject.IsControlGrouper()).Union(allChildren);
                // Order: underlapping cosmetics first, then the non-null data displays in heap
                // order, then everything else. This gives terminals the index values that match
                // the heap order.
                return combinedZplane.Where(obj => (obj as Cosmetic)?.Underlap ?? false).Union(DataDisplays.WhereNotNull()).Union(combinedZplane);
            }
        }

        /// <summary>
        /// Gets a flag indicating if this objects container (i.e. the cluster model) has a specific implementation.
        /// This is mainly used for clusters which are not free labels because the LabVIEW lineage makes these terminals so that
        /// the synchronization of these terminals in currentGen diagrams instead of creating an x:cluster.
        /// </summary>
        public virtual bool HasSpecificClusterImplementation => false;

        private bool _contextPushed;

        /// <summary>
        /// Gets the layout auto sizing for a cluster for this LabVIEW cluster type.
        /// </summary>
        private ClusterAutoArrange LayoutAutoSizing
        {
            get
            {
                // The flags are checked in order of priority: horizontal arrange, then vertical,
                // then horizontal auto size. The first flag that is set wins, and no flag gives None
                // (fixed slots).
                if (GetFlag(BasicObjectFlag.ClusterAutoArrangeHorizontalMask))
                {
                    return ClusterAutoArrange.Horizontal;
                }

                if (GetFlag(BasicObjectFlag.ClusterAutoArrangeVerticalMask))
                {
                    return ClusterAutoArrange.Vertical;
                }

                if (GetFlag(BasicObjectFlag.ClusterAutoSizeHorizontalMask))
                {
                    return ClusterAutoArrange.HorizontalAndVertical;
                }

                return ClusterAutoArrange.None;
            }
        }

        /// <inheritdoc />
        protected override IControlContext GetContainerElementControlContext(ContainerContext containerContext)
        {
            if (IsAValidContainerElement && containerContext != null)
            {
                // Error clusters and subclasses with their own implementation use the base
                // context. Other elements reuse the enclosing container's context, so they nest
                // inside it.
                return Type.IsErrorClusterType() || HasSpecificClusterImplementation
                    ? base.GetContainerElementControlContext(containerContext)
                    : containerContext.ControlContext;
            }

            return null;
        }

        /// <inheritdoc />
        protected override IConstantContext GetContainerElementConstantContext(ConstantContainerContext containerContext)
        {
            if (IsAValidContainerElement && containerContext != null)
            {
                return Type.IsErrorClusterType() || HasSpecificClusterImplementation
                    ? base.GetContainerElementConstantContext(containerContext)
                    : containerContext.ConstantContext;
            }

            return null;
        }

        /// <inheritdoc />
        internal override async Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            // Only a plain, valid container element opens its own cluster context. The other
            // branches push a context that DoPostTraversalAsync pops.
            if (HasSpecificClusterImplementation || !IsAValidContainerElement)
            {
                await base.DoPreTraversalAsync(context).ConfigureAwait(false);
            }
            else if (Ancestors.OfType<BlockDiagramConstant>().Any())
            {
                // A BlockDiagramConstant ancestor means this cluster is a diagram constant;
                // otherwise it becomes a panel control.
                await DoPreTraversalForConstantAsync(context);
            }
            else
            {
                DoPreTraversalForControl(context);
            }
        }

        /// <summary>
        /// This is for creating constant cluster
        /// A user-defined cluster will contain an StdCluster with a number of nested clusters as the elements
        /// </summary>
        /// <param name="context">Conversion context</param>
        internal async Task DoPreTraversalForConstantAsync(BasicObjectConversionContext context)
        {
            var clusterLiteral = ClusterLiteral.Create(ElementCreateInfo.ForNew);
            clusterLiteral.AddLiteralFacade(ClusterBehavior.Create(ElementCreateInfo.ForNew));
            clusterLiteral.Width = (float)Bounds.Width;
            clusterLiteral.Height = (float)Bounds.Height;
            // None (fixed slots) is set here; ConfigureConstantAsync later applies the layout read from
            // the flags.
            clusterLiteral.AutoArrange = ClusterAutoArrange.None;

            var position = Bounds;

            // Only a cluster directly owned by the diagram constant keeps its diagram position. A
            // nested cluster is placed at the origin of its parent with its own size.
            if (!(Owner is BlockDiagramConstant))
            {
                position = new Rectangle(0, 0, Bounds.Width, Bounds.Height);
            }

            context.VirtualInstrument.AddNode(clusterLiteral, position, this.Label);
            // The transaction is committed before the awaited type conversion and reopened
            // afterwards, so the conversion does not run inside an open transaction.
            context.VirtualInstrument.CommitTransaction();

            // Uses the converter to convert the constant cluster
            var clusterTypeConversionResult = await context.ValueConversionContext.ConvertTypeAsync(this).ConfigureAwait(true);

            context.VirtualInstrument.BeginTransaction();

            // A failed conversion is logged but not fatal; the literal still gets whatever type
            // the result carries.
            if (!clusterTypeConversionResult.Success)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ConstantTypeNotSupported());
            }

            clusterLiteral.ClusterType = clusterTypeConversionResult.ConvertedType;
            var cccContext = ConstantContainerContext.CreateConstantContainerContext(this, clusterLiteral, context, clusterTypeConversionResult);

            // A context is pushed only when one exists and the type is not an error cluster.
            // DoPostTraversalAsync applies the same error-cluster test when popping, so pushes and
            // pops stay balanced.
            if (cccContext != null && !Type.IsErrorClusterType())
            {
                context.VirtualInstrument.PushConstantContext(cccContext);
                _contextPushed = true;
            }
            else
            {
                // delete the cluster literal if there is no cccContext or our type is an error cluster.
                clusterLiteral.Delete();
            }
        }

        internal void DoPreTraversalForControl(BasicObjectConversionContext context)
        {
            var cluster = ClusterModel.Create(ElementCreateInfo.ForNew);
            // Fixed placement at y = 50 with the model's default size; bounds are set later from
            // the classic bounds.
            cluster.Bounds = new SMRect(0, 50, cluster.Bounds.Width, cluster.Bounds.Height);
            context.VirtualInstrument.AddFrontPanelVisualElement(cluster);
            var containerContext = ContainerContext.CreateContainerContext(context, this, cluster);
            if (containerContext != null && !Type.IsErrorClusterType())
            {
                context.VirtualInstrument.PushControlContext(containerContext);
                _contextPushed = true;
            }
            else
            {
                // The same rule as the constant path: without a usable context, the new cluster is
                // removed rather than left unbound.
                cluster.Delete();
            }
        }

        /// <inheritdoc />
        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Children are handled by the base first; the context pushed in pre-traversal is
            // popped only after that.
            await base.DoPostTraversalAsync(context).ConfigureAwait(false);

            if (!HasSpecificClusterImplementation && IsAValidContainerElement && _contextPushed)
            {
                // Both context kinds are checked because one cluster pushes either a control
                // context or a constant context, and the unused one is null.
                if (context.VirtualInstrument.CurrentContainerContext != null && !Type.IsErrorClusterType())
                {
                    context.VirtualInstrument.PopControlContext();
                }

                if (context.VirtualInstrument.CurrentConstantContainerContext != null && !Type.IsErrorClusterType())
                {
                    context.VirtualInstrument.PopConstantContext();
                }

                _contextPushed = false;
            }
        }

        /// <inheritdoc />
        protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
        {
            if (context.DataItemNameScope != null && context.VirtualInstrument.CurrentContainerContext != null && !Type.IsErrorClusterType())
            {
                var currentClusterVisualElement = context.VirtualInstrument.CurrentContainerContext.ContainerVisualElement as VisualModel;

                // Binding has been added into visual model during DoLinking, if it belongs to the current
                // container context, remove it since cluster is the container itself, no binding needed.
                if (visualModel == currentClusterVisualElement)
                {
                    context.VirtualInstrument.RemoveBindingsFromVisualModel(currentClusterVisualElement);
                }
            }

            await base.ConfigureControlAsync(context, visualModel, controlContext).ConfigureAwait(false);

            // Non-cluster models keep the base configuration only.
            if (!(visualModel is IClusterModel clusterModel))
            {
                return;
            }

            // Typedefs and error clusters keep fixed slots; other clusters follow the arrange
            // flags.
            clusterModel.AutoArrange = Type.IsTypedef || Type.IsErrorClusterType() ? ClusterAutoArrange.None : LayoutAutoSizing;
        }

        /// <inheritdoc />
        internal override TypeMapper CreateTypeMapper(DataDisplayTypeManager dataDisplayTypeManager, ClassicValue data)
        {
            var index = 0;
            var elementTypeMappers = new List<TypeMapper>();

            var gotValue = data.TryGetValue(out var rawData);
            // Null when the value is not a cluster, so each element then gets a value built from
            // null.
            var rawValueAsVariantArray = gotValue ? rawData as ICluster : null;

            foreach (var dataDisplay in DataDisplays.OfType<DataDisplay>())
            {
                // The index counts only DataDisplay entries, in list order. It must match the
                // position of the element in the raw cluster value.
                var clusterData = gotValue ? new ClassicValue(rawValueAsVariantArray?.ElementAt(index)) : ClassicValue.DefaultValue;
                var elementTypeMapper = dataDisplay.CreateTypeMapper(dataDisplayTypeManager, clusterData);
                // Element mappers are registered before the cluster mapper exists, so later
                // lookups by element succeed.
                dataDisplayTypeManager.RegisterTypeMapper(dataDisplay, elementTypeMapper);
                elementTypeMappers.Add(elementTypeMapper);
                index++;
            }

            TypeMapper typeMapper;
            if (Type.IsErrorClusterType())
            {
                typeMapper = new ErrorClusterTypeMapper(Type, elementTypeMappers);
            }
            else if (Type.IsDigitalGraphClusterType())
            {
                typeMapper = new DigitalGraphClusterTypeMapper(Type, elementTypeMappers);
            }
            else
            {
                typeMapper = new StandardClusterTypeMapper(Type, elementTypeMappers);
            }

            return typeMapper;
        }

        /// <inheritdoc />
        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            if (context.VirtualInstrument.CurrentContainerContext != null)
            {
                // Inside a container context, the cluster reuses the container model that was
                // already created instead of building a new control.
                return Task.FromResult<ControlCreationResult>(new ControlCreationResult(context.VirtualInstrument.CurrentContainerContext.ContainerVisualElement as VisualModel));
            }

            return base.CreateControlAsync(context, controlContext);
        }

        /// <summary>
        /// Get the index of a cluster element based on the passed data display.
        /// </summary>
        /// <param name="dataDisplay">The data display.</param>
        /// <returns>The index of the element if it is found, or -1 otherwise.</returns>
        internal int GetClusterElementIndex(DataDisplay dataDisplay)
        {
            // Null entries are skipped, so the index matches the position among the non-null
            // elements.
            return DataDisplays.WhereNotNull().ToList().FindIndex(basicObject => basicObject == dataDisplay);
        }

        /// <inheritdoc />
        internal override async Task<Literal> CreateConstantAsync(BasicObjectConversionContext context, TypeConversionResult result, IConstantContext constantContext)
        {
            // Relies on DoPreTraversalForConstantAsync having pushed the literal; this method
            // expects a current constant container context.
            var clusterLiteral = context.VirtualInstrument.CurrentConstantContainerContext.ContainerConstantElement as ClusterLiteral;
            await constantContext.ConfigureConstantAsync(context, clusterLiteral, this).ConfigureAwait(false);
            return clusterLiteral;
        }

        /// <inheritdoc />
        protected override async Task ConfigureConstantAsync(BasicObjectConversionContext context, Literal literal, IConstantContext constantContext)
        {
            await base.ConfigureConstantAsync(context, literal, constantContext);
            if (literal.ModelBehavior is ClusterBehavior clusterBehavior)
            {
                // Falls back to a generic name when there is no label text, for use in log
                // messages.
                var label = this.Label != null && this.Label.Text.Value != null ? this.Label.Text.Value : ClassicNodeResources.Cluster;

                if (ViewAsIcon)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ConstantPropertyNotSupported(label, ClassicNodeResources.ViewAsIcon));
                }

                clusterBehavior.AutoArrange = LayoutAutoSizing;
            }
        }

        /// <inheritdoc />
        protected override SMRect VisibleCurrentGenBounds
        {
            get
            {
                var clusterRelativeBounds = BoundsRelativeToContainer;
                // When a content rectangle part exists, only that interior is used. For example, a
                // cluster at (10, 20) with content at (4, 6) and size 80x40 gives (14, 26, 80,
                // 40).
                if (FindPart(PartID.ContentRect) is Part contentRect)
                {
                    var x = (float)clusterRelativeBounds.X + contentRect.Bounds.X;
                    var y = (float)clusterRelativeBounds.Y + contentRect.Bounds.Y;
                    var width = (float)contentRect.Bounds.Width;
                    var height = (float)contentRect.Bounds.Height;

                    return new SMRect(x, y, width, height);
                }

                return base.VisibleCurrentGenBounds;
            }
        }

        protected override SMRect CoerceBoundsToControlSizeLimits(SMRect currentGenBounds, VisualModel nextGenNode)
        {
            // The error-cluster size is fixed regardless of the saved bounds; only the position is
            // kept.
            if (Type.IsErrorClusterType())
            {
                // This size matches current gen
                var minWidth = 176.0f;
                var minHeight = 176.0f;

                return new SMRect(currentGenBounds.X, currentGenBounds.Y, minWidth, minHeight);
            }

            return base.CoerceBoundsToControlSizeLimits(currentGenBounds, nextGenNode);
        }
    }
}
