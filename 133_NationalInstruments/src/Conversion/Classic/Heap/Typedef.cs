using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// A typedef is encapsulates another class and stores some settings about
    /// visiblity at memory regions. The children of a typedef can be a string
    /// indicator or some combination of controls and indicators.
    /// </summary>
    [ClassID(ClassID.Typedef)]
    public class Typedef : DataDisplay

    {
        /// <summary>
        /// Gets or sets the stamp.
        /// </summary>
        [HeapTagName(HeapTagName.Stamp)]
        [TagDataType(TagDataType.Int32)]
        public int Stamp { get; set; }

        /// <summary>
        /// Gets or sets whether the default value matches the control VI.
        /// </summary>
        [HeapTagName(HeapTagName.DefaultValueMatchesControlVI2014)]
        [TagDataType(TagDataType.FirstType)]
        public bool DefaultValueMatchesControlVI { get; set; }

        /// <summary>
        /// return true if this typedef corresponds to an unsupported type
        /// </summary>
        public bool IsUnmappedTypedef { get; private set; }

        /// <summary>
        /// Gets the nested data display or null if there's no nested data display.
        /// </summary>
        public DataDisplay NestedDataDisplay
        {
            // Takes the first nested display among the parts, so when a typedef holds more than
            // one, any after the first are ignored here.
            get { return this.Parts.OfType<DataDisplay>().FirstOrDefault(); }
        }

        /// <inheritdoc />
        protected override bool IsConvertible()
        {
            // A typedef with no nested data display counts as convertible. Otherwise the child
            // must support typedef conversion and the typedef must not have been marked as
            // unmapped.
            var child = Children.OfType<DataDisplay>().FirstOrDefault();
            return child == null || (child.CanConvertToTypedef && !IsUnmappedTypedef);
        }

        /// <summary>
        /// Gets the control visible current gen bounds.
        /// </summary>
        protected override SMRect VisibleCurrentGenBounds
        {
            get
            {
                var rect = this.BoundsRelativeToContainer;
                // The TDDDO part, when present, gives the drawn area. Its bounds are relative to
                // the typedef, so they are offset by the typedef's own position in its container.
                var ddo = FindPart(PartID.TDDDO) as Part;

                if (ddo != null)
                {
                    var ddoBounds = ddo.Bounds;
                    // For example, a typedef at (10, 20) with a part at (3, 4) of size 50x15 gives
                    // a rectangle at (13, 24) of size 50x15.
                    return new SMRect(
                        rect.X + ddoBounds.X,
                        rect.Y + ddoBounds.Y,
                        ddoBounds.Width,
                        ddoBounds.Height);
                }

                // Without a TDDDO part, the base class bounds are used.
                return base.VisibleCurrentGenBounds;
            }
        }

        /// <inheritdoc />
        internal override DataDisplayConversionState GetDataDisplayConversionState(BasicObjectConversionContext context)
        {
            // An unmapped typedef defers to its nested display, because that display does the
            // actual conversion. A mapped typedef, or one with no nested display, uses the base
            // state.
            if (IsUnmappedTypedef)
            {
                DataDisplay nestedDataDisplay = this.NestedDataDisplay;
                if (nestedDataDisplay != null)
                {
                    return nestedDataDisplay.GetDataDisplayConversionState(context);
                }
            }

            return base.GetDataDisplayConversionState(context);
        }

        private void InitializeNestedDisplayOfUnmappedTypedef(BasicObjectConversionContext context, IgnoredTypedefReason ignoredTypedefReason)
        {
            DataDisplay nestedDisplay = NestedDataDisplay;
            if (nestedDisplay != null)
            {
                // Setting the owner makes the nested display stand in the typedef's place for the
                // rest of the conversion.
                nestedDisplay.Bounds = this.Bounds; // Typedef has no drawn border, use its bounds instead to get the right size and position.
                nestedDisplay.Owner = this.Owner;

                // The message is attached to the nested display rather than the typedef, so it is
                // reported with the object that actually gets converted.
                LogIgnoredTypedefMessageOnNestedDataDisplay(context, nestedDisplay, ignoredTypedefReason);

                // For operations like editing typedef in place there's specific code in
                // StdCluster that will replace the Typedef instance with the BasicObject returned by
                // StdCluster.GetClusterElementDataEditorDisplay(), therefore if that BasicObject is
                // the original nested display for a mapped Typedef, we need to replace it with our
                // modified instance.
                var owningPane = this.Owner as Pane;

                var typedefContainer = owningPane?.Owner as StdCluster;

                // Clusters with a specific implementation are left alone. The swap only happens
                // when the typedef is found among the cluster's elements (index not -1).
                if (typedefContainer != null && !typedefContainer.HasSpecificClusterImplementation)
                {
                    int elementIndex = typedefContainer.GetClusterElementIndex(this);

                    if (elementIndex != -1)
                    {
                        // Removing and then inserting at the same index keeps the element order of
                        // the cluster unchanged.
                        typedefContainer.DataDisplays.RemoveAt(elementIndex);
                        typedefContainer.DataDisplays.Insert(elementIndex, nestedDisplay);
                    }
                }
            }
        }

        private void LogIgnoredTypedefMessageOnNestedDataDisplay(
            BasicObjectConversionContext context,
            DataDisplay nestedDisplay,
            IgnoredTypedefReason ignoredTypedefReason)
        {
            // generate a message and log it with the nested data display, that handles the
            // actual conversion
            var reasonMessage = CreateIgnoredTypedefMessage(ignoredTypedefReason);
            // Reasons not covered by the switch produce no message, so nothing is logged for them.
            if (reasonMessage != null)
            {
                nestedDisplay.RegisterAssociatedConversionMessage(context, reasonMessage);
            }
        }

        private ConversionMessage CreateIgnoredTypedefMessage(IgnoredTypedefReason ignoredTypedefReason)
        {
            switch (ignoredTypedefReason)
            {
                case IgnoredTypedefReason.AmbiguousName:
                    return ConversionMessageFactory.AmbiguousTypeDefinitionNameUsageDisconnected(this.Type.TypedefPath.ToUserVisibleString());

                case IgnoredTypedefReason.StandaloneFile:
                    return ConversionMessageFactory.TypeDefinitionNotConvertedForStandaloneVI(this.Type.TypedefPath.ToUserVisibleString());

                default:
                    return null;
            }
        }

        /// <inheritdoc />
        internal override async Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            // A typedef anywhere under a block diagram constant is handled as a constant. In every
            // other case it is handled as a control.
            if (Ancestors.OfType<BlockDiagramConstant>().Any())
            {
                await DoPreTraversalForConstantAsync(context);
            }
            else
            {
                DoPreTraversalForControl(context);
            }

            // The base pre-traversal runs only after IsUnmappedTypedef has been settled, so
            // anything the base class does already sees the final value.
            await base.DoPreTraversalAsync(context);
        }

        internal async Task DoPreTraversalForConstantAsync(BasicObjectConversionContext context)
        {
            // The open transaction is committed before the await and a new one is begun
            // afterwards, so no transaction stays open while the type conversion runs. The order
            // must stay commit, convert, begin.
            context.VirtualInstrument.CommitTransaction();

            TypeConversionResult result = await context.ValueConversionContext.ConvertTypeAsync(this);

            context.VirtualInstrument.BeginTransaction();

            if (!result.Success)
            {
                // A failed type conversion is logged, but processing continues so that the
                // unmapped-typedef handling below still runs.
                context.ErrorLog.LogMessage(ConversionMessageFactory.ConstantTypeNotSupported());
            }

            HandleUnmappedTypedefIfNecessary(context);
        }

        private void HandleUnmappedTypedefIfNecessary(BasicObjectConversionContext context)
        {
            var ignoredTypedefReason = context.ClassicConverter.ConversionEntry.GetIgnoredTypedefReason(this.Type.TypedefPath);

            // IgnoredTypedefReason.None means the typedef maps normally, so nothing is changed.
            if (ignoredTypedefReason == IgnoredTypedefReason.None)
            {
                return;
            }

            // The flag is set before the nested display is initialized. IsConvertible and
            // GetDataDisplayConversionState read it later.
            this.IsUnmappedTypedef = true;
            this.InitializeNestedDisplayOfUnmappedTypedef(context, ignoredTypedefReason);
        }

        internal void DoPreTraversalForControl(BasicObjectConversionContext context)
        {
            HandleUnmappedTypedefIfNecessary(context);
        }

        /// <inheritdoc />
        internal override TypeMapper CreateTypeMapper(DataDisplayTypeManager dataDisplayTypeManager, ClassicValue data)
        {
            // Typedef instances should only have one child, but in cases of cluster typedefs in LabVIEW,
            // there are instances where the XML is corrupted and a typedef contains two drawable ring displays.
            DataDisplay child = Children.OfType<DataDisplay>().FirstOrDefault();

            TypeMapper typeMapper = null;
            if (child != null)
            {
                typeMapper = child.CreateTypeMapper(dataDisplayTypeManager, data);
                // The child's mapper is registered separately so that the child can be looked up
                // on its own. The typedef mapper wraps it, and the wrapped mapper is null when
                // there is no child.
                dataDisplayTypeManager.RegisterTypeMapper(child, typeMapper);
            }

            return new TypedefTypeMapper(this.Type, typeMapper);
        }

        /// <inheritdoc />
        internal override async Task<Literal> CreateConstantAsync(
            BasicObjectConversionContext context, TypeConversionResult result, IConstantContext constantContext)
        {
            Literal resultLiteral = null;
            // When a nested display exists, null is returned and no literal is created for the
            // typedef itself.
            if (NestedDataDisplay == null)
            {
                // Since the stdcluster that wraps typedef will not convert into any visual
                // representation, no need to create one for the typedef either.
                resultLiteral = await base.CreateConstantAsync(context, result, constantContext);
            }

            return resultLiteral;
        }

        /// <inheritdoc />
        protected override async Task ConfigureControlAsync(
            BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
        {
            //Only need to do this for a control and not a constant.
            if (context.DataItemNameScope != null)
            {
                // A null DataItemNameScope is taken to mean a constant, so only controls are added
                // to the front panel.
                context.VirtualInstrument.AddFrontPanelVisualElement(visualModel);
            }

            await base.ConfigureControlAsync(context, visualModel, controlContext);
        }
    }
}
