/*
 * Converts a classic front-panel or block-diagram data display into a new control or constant
 * during conversion. DoPostTraversalAsync logs messages registered earlier and data-binding
 * warnings, converts the display's type, then picks a control context (data item, container
 * element or control definition) or a constant context from where the object sits in its ancestor
 * chain. Controls flow through ConvertControlMainAsync, a virtual creation step, then
 * ConfigureVisualModelAsync, which sets bounds, placement, enabled state, tab order, text
 * alignment and label localization. Constants flow through ConvertConstantMainAsync and
 * ConfigureConstantAsync. Per-object results, such as the created control and type-mismatch flags,
 * live in a DataDisplayConversionState stored on the conversion context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Drawing;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using VirtualInstrument = NationalInstruments.VI.SourceModel.VirtualInstrument;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Most boolean properties below are views onto single BasicObjectFlag bits read through
    /// GetFlag and written through SetFlag. Several of them read a bit whose flag name differs from
    /// the property name, so a change to one of these properties must go by the flag it names.
    /// </summary>
    [ClassID(ClassID.DataDisplay)]
    public abstract class DataDisplay : Grouper
    {
        public bool IndicatorOnly { get { return GetFlag(BasicObjectFlag.IndicatorOnly); } set { SetFlag(BasicObjectFlag.IndicatorOnly, value); } }

        /// <summary>
        /// Stored in the NonFunctionMask bit. ConfigureControlAsync sets the converted control's
        /// Enabled to the negation of this value.
        /// </summary>
        public bool Disabled { get { return GetFlag(BasicObjectFlag.NonFunctionMask); } set { SetFlag(BasicObjectFlag.NonFunctionMask, value); } }

        public bool Grayed { get { return GetFlag(BasicObjectFlag.AsyncMask); } set { SetFlag(BasicObjectFlag.AsyncMask, value); } }

        public bool BadSubDataDisplayInternal { get { return GetFlag(BasicObjectFlag.CanUseImmediateDraw); } set { SetFlag(BasicObjectFlag.CanUseImmediateDraw, value); } }

        public bool Underlap { get { return GetFlag(BasicObjectFlag.Underlap); } set { SetFlag(BasicObjectFlag.Underlap, value); } }

        /// <summary>
        /// Stored in the StubbedDCOMask bit. SetupTabIndex sets IsTabStop on the converted control
        /// to the negation of this value.
        /// </summary>
        public bool SkipTabbing { get { return GetFlag(BasicObjectFlag.StubbedDCOMask); } set { SetFlag(BasicObjectFlag.StubbedDCOMask, value); } }

        public Label Caption
        {
            get
            {
                // Null when the display has no Caption part, or when that part is not a Label.
                return FindPart(PartID.Caption) as Label;
            }
        }

        public Annex Annex
        {
            get
            {
                return FindPart(PartID.Annex) as Annex;
            }
        }

        public VIObjectStyle Style
        {
            get
            {
                // Requires an Annex part. When FindPart finds none, Annex is null and reading
                // ResourceID throws.
                return (VIObjectStyle)Annex.ResourceID;
            }
        }

        public virtual bool AdaptToSource
        {
            get
            {
                // True only when the GrpLockedMask bit and the IndicatorOnly bit are both set.
                // Subclasses may override this rule.
                return GetFlag(BasicObjectFlag.GrpLockedMask) && IndicatorOnly;
            }
        }

        [HeapTagName(HeapTagName.Description)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]  // It seems like this field ideally should be scoped under Objects - however, Description is the compact string list heap tag, which assumes that the heap context is descriptions
        public CompactStringList Description { get; set; }

        [HeapTagName(HeapTagName.DataFlags)]
        [TagDataType(TagDataType.Int16)]
        public short DataFlags { get; set; }

        [HeapTagName(HeapTagName.DataDisplayIndex)]
        [TagDataType(TagDataType.Int16)]
        public short DataDisplayIndex { get; set; }

        [HeapTagName(HeapTagName.Type)]
        [TagDataType(TagDataType.TypeID)]
        public BaseType Type { get; set; }

        internal string ControlName
        {
            get
            {
                // A null text value becomes the empty string. Label itself must be non-null, or
                // this access throws.
                return Label.Text.Value ?? string.Empty;
            }
        }

        [HeapTagName(HeapTagName.MouseWheelSupport)]
        [TagDataType(TagDataType.Int16)]
        public MouseWheelSupport MouseWheelSupport { get; set; }

        public bool IsTopLevelControl
        {
            get
            {
                // If immediate ancestor is FrontPanelController and any subsequent ancestor is Pane, Splitter,
                // and SuperCluster in that ordering, then return true; else returns false.
                BasicObject[] ancestorsArray = Ancestors.ToArray();
                // ancestorsArray[0] is the immediate owner. A top-level control needs at least
                // three ancestors, starting with a FrontPanelController and then a Pane.
                bool firstCondition = ancestorsArray.Length >= 3 && ancestorsArray[0] is FrontPanelController && ancestorsArray[1] is Pane;
                // One splitter for every additional pane.
                int currentIndex = 2;
                // Skips a run of zero or more Splitter ancestors from index 2 onward. The loop
                // body never runs when firstCondition is already false.
                while (firstCondition && currentIndex < ancestorsArray.Length && ancestorsArray[currentIndex] is Splitter)
                {
                    currentIndex++;
                }
                // The first ancestor after the splitters must exist and be the SuperCluster. For
                // example, the chain FrontPanelController, Pane, Splitter, SuperCluster gives
                // true, and FrontPanelController, Pane, Splitter with nothing after it gives
                // false.
                firstCondition &= (currentIndex < ancestorsArray.Length && ancestorsArray[currentIndex] is SuperCluster);

                return firstCondition;
            }
        }

        internal override IEnumerable<FileDependency> Dependencies
        {
            get
            {
                TypeMapper typeMapper;
                // Dependencies are reported only for displays under a FrontPanelController that
                // the VI's type manager has a mapper for. In every other case the result is an
                // empty sequence.
                return Ancestors.OfType<FrontPanelController>().Any() && VI.DataDisplayTypeManager.TryGetTypeMapper(this, out typeMapper)
                    ? typeMapper.ComputeDependencies(VI.Host)
                    : Enumerable.Empty<FileDependency>();
            }
        }

        internal virtual SMTextAlignment TextAlignment
        {
            get
            {
                // Uses the mode of the StrText label part's text. Displays without that part fall
                // back to left alignment.
                Label textLabel = FindPart(PartID.StrText) as Label;

                return textLabel != null
                    ? textLabel.Text.Mode.GetTextAlignment()
                    : SMTextAlignment.Left;
            }
        }

        /// <inheritdoc />
        protected override void ReplaceWithPlaceholder(BasicObjectConversionContext context, string originalName, ConversionMessage replacementMessage)
        {
            // The placeholder node is placed at this object's Bounds among the owning
            // DataController's terminals. Owner is cast with 'as', so an owner of any other type
            // gives null here.
            ClassicConversionHelpers.AddDummyPlaceholderNode(context, Bounds, (Owner as DataController).Terminals, originalName, replacementMessage, false);
        }

        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Messages registered through RegisterAssociatedConversionMessage are written first,
            // so any registration must happen before post-traversal runs.
            LogAssociatedConversionMessages(context);

            LogDataBindingErrors(context);

            // Have to convert the type in case we can't create a block diagram version because it won't create a proper error message. We need
            // to create an error message for an error in the type even if we can't build a control or constant. The control will need the type if a control can be built, but the
            // constant does not need a type if it can't build a constant.
            TypeConversionResult typeConversionResult = null;
            // Only displays tracked by the type manager get their type converted. For any other
            // display typeConversionResult stays null, and the checks below then treat it as a
            // success.
            if (context.ValueConversionContext.DataDisplayTypeManager.DataDisplays.Contains(this))
            {
                // The VI's open transaction is committed before the asynchronous type conversion.
                // A new transaction is opened afterwards, so control or constant creation below
                // runs inside a fresh one.
                context.VirtualInstrument.CommitTransaction();
                typeConversionResult = await context.ValueConversionContext.ConvertTypeAsync(this);
                context.VirtualInstrument.BeginTransaction();
            }

            // Front-panel objects become controls. Failing that, objects inside a block diagram
            // constant become constants, and anything else gets only the logging above.
            if (Ancestors.Contains(VI.FrontPanel))
            {
                IControlContext controlContext = GetContainerElementControlContext(context.VirtualInstrument.CurrentContainerContext);

                // A null result counts as success through '?? true', so an error is logged only
                // when a conversion ran and failed.
                if (!(typeConversionResult?.Success ?? true))
                {
                    LogControlTypeConversionError(context, typeConversionResult);
                }

                // A top-level control is created as a data item when a data item name scope
                // exists. A nested control is created that way only when it has no container
                // element context; otherwise it is converted within its container.
                if (IsTopLevelControl ? context.DataItemNameScope != null : controlContext == null)
                {
                    await CreateControlAsync(context);
                }
                else
                {
                    if (IsTopLevelControl)
                    {
                        // We need to create an unknown type IControlContext for this particular case.
                        controlContext = context.VirtualInstrument.ControlDefinitionControlContext;
                    }
                    await ConvertControlMainAsync(context, controlContext);
                }
            }
            else if (Ancestors.OfType<BlockDiagramConstant>().Any())
            {
                IConstantContext constantContext;
                if (IsTopLevelConstant)
                {
                    // Prefers the constant context of the enclosing constant container, when one
                    // exists. Otherwise a top-level context is built from the type conversion
                    // result, which may be null.
                    constantContext = context.VirtualInstrument.CurrentConstantContainerContext?.ConstantContext ?? new TopLevelConstantContext(typeConversionResult);
                }
                else
                {
                    // The result is kept only if it is a ConstantElementContext. Any other context
                    // becomes null, and the constant is then skipped.
                    constantContext = GetContainerElementConstantContext(context.VirtualInstrument.CurrentConstantContainerContext) as ConstantElementContext;
                }

                if (constantContext != null)
                {
                    if (!(typeConversionResult?.Success ?? true))
                    {
                        LogConstantTypeConversionError(context, typeConversionResult);
                    }

                    await ConvertConstantMainAsync(context, typeConversionResult, constantContext);
                }
            }
        }

        private void LogDataBindingErrors(BasicObjectConversionContext context)
        {
            // Either a DataSocket status part or a PSP status part counts as data binding. Both
            // produce the same single "not supported" message.
            if (FindPart(PartID.DataSocketStatus) != null || FindPart(PartID.PSPStatus) != null)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ControlDataBindingNotSupported());
            }
        }

        private void LogConstantTypeConversionError(BasicObjectConversionContext context, TypeConversionResult result)
        {
            // The two checks are independent, so one result can log both messages. The typedef
            // message is logged only when an unresolved-typedef error exists and the converted
            // type is still a typedef.
            if (result.Errors.OfType<UnresolvedTypedefError>().FirstOrDefault() != null && result.ConvertedType.IsTypedef())
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeDefinitionForConstantCouldNotBeResolved(result.ConvertedType.GetTypedefName()));
            }
            // Logged only when the type fell back to the generic placeholder, looked at through
            // any typedef wrapper.
            if (result.Errors.OfType<UnsupportedTypeError>().Any() && result.ConvertedType.GetUnderlyingTypeIfTypeDefinition() == TypeConverter.GenericPlaceholderType)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ConstantTypeNotSupported());
            }
        }

        private void LogControlTypeConversionError(BasicObjectConversionContext context, TypeConversionResult result)
        {
            // Mirrors LogConstantTypeConversionError but uses the control-specific message texts.
            if (result.Errors.OfType<UnresolvedTypedefError>().FirstOrDefault() != null && result.ConvertedType.IsTypedef())
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeDefinitionForControlCouldNotBeResolved(result.ConvertedType.GetTypedefName()));
            }
            if (result.Errors.OfType<UnsupportedTypeError>().Any() && result.ConvertedType.GetUnderlyingTypeIfTypeDefinition() == TypeConverter.GenericPlaceholderType)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ControlTypeNotSupported());
            }
        }

        internal void RegisterAssociatedConversionMessage(BasicObjectConversionContext context, ConversionMessage message)
        {
            // The message is stored on the per-object conversion state, which is created on first
            // use. It is emitted later by LogAssociatedConversionMessages.
            GetOrCreateDataDisplayConversionState(context).RegisterAssociatedConversionMessage(message);
        }

        private void LogAssociatedConversionMessages(BasicObjectConversionContext context)
        {
            // When no state was ever created for this object, nothing is logged.
            DataDisplayConversionState conversionState = context.GetBasicObjectConversionState(this) as DataDisplayConversionState;
            if (conversionState != null)
            {
                foreach (var message in conversionState.AssociatedConversionMessages)
                {
                    context.ErrorLog.LogMessage(message);
                }
            }
        }

        /// <summary>
        /// Builds an IControlContext for this BasicObject from a supplied ContainerContext, if
        /// this object is a valid container element.
        /// </summary>
        /// <param name="containerContext">The context in which to look to find information
        /// on how to create an IControlContext.</param>
        /// <returns>An IControlContext for this BasicObject, if this object is an element
        /// of some container.</returns>
        protected virtual IControlContext GetContainerElementControlContext(ContainerContext containerContext)
        {
            // Returns null for any object whose ancestors are not all supported containers, or
            // when no container context is being converted.
            if (!IsAValidContainerElement || containerContext == null)
            {
                return null;
            }

            // A direct owner that is an IndexArray means this display is the array's element
            // template.
            if (Owner is IndexArray)
            {
                return new ArrayElementControlContext(containerContext);
            }

            StdCluster owningCluster = ClassicConversionHelpers.GetVisualParentAsCluster(this);

            // Only plain clusters qualify. A cluster with its own specific implementation, or an
            // error cluster, yields no element context.
            if (owningCluster != null && !owningCluster.HasSpecificClusterImplementation)
            {
                if (owningCluster.Type.IsErrorClusterType())
                {
                    return null;
                }

                // An index of -1 means the cluster does not list this object as an element, so no
                // context is built.
                int indexInCluster = owningCluster.GetClusterElementIndex(this);

                if (indexInCluster != -1)
                {
                    return new ClusterElementControlContext(containerContext, indexInCluster);
                }
            }

            // Not an element of a container we support (possibly one of the many specific cluster classes?)
                return null;
        }

        /// <summary>
        /// Builds an IConstantContext for this BasicObject from a supplied ConstantContainerContext, if
        /// this object is a valid container element.
        /// </summary>
        /// <param name="containerContext">The context in which to look to find information
        /// on how to create an IConstantContext.</param>
        /// <returns>An IConstantContext for this BasicObject, if this object is an element
        /// of some container.</returns>
        protected virtual IConstantContext GetContainerElementConstantContext(ConstantContainerContext containerContext)
        {
            // Follows the same decision order as GetContainerElementControlContext, but builds
            // constant element contexts.
            if (!IsAValidContainerElement || containerContext == null)
            {
                return null;
            }

            if (Owner is IndexArray)
            {
                return new ArrayConstantElementContext(containerContext);
            }

            StdCluster owningCluster = ClassicConversionHelpers.GetVisualParentAsCluster(this);

            if (owningCluster != null && !owningCluster.HasSpecificClusterImplementation)
            {
                if (owningCluster.Type.IsErrorClusterType())
                {
                    return null;
                }

                int indexInCluster = owningCluster.GetClusterElementIndex(this);

                if (indexInCluster != -1)
                {
                    // The cluster element context is built with null as its third argument.
                    return new ClusterConstantElementContext(containerContext, indexInCluster, null);
                }
            }

            // Not an element of a container we support (possibly one of the many specific cluster classes?)
            return null;
        }

        bool CanHaveValidControlReferenceInCG
        {
            get
            {
                // Since && binds tighter than ||, this is true when the direct owner is a Typedef.
                // It is also true when any ancestor is a Typedef and the non-typedef ancestors
                // form a valid container chain.
                return Owner is Typedef
                    || Ancestors.OfType<Typedef>().Any() && AreNonTypedefAncestorsValidContainers;
            }
        }

        internal VisualModel GetConvertedVisualModel(BasicObjectConversionContext context)
        {
            // Requires the conversion state to exist already, for example after
            // SetConvertedControlCreationResult. The '?.' only covers a missing creation result,
            // so a missing state throws.
            return GetDataDisplayConversionState(context).ControlCreationResult?.VisualModel;
        }

        internal void SetConvertedControlCreationResult(BasicObjectConversionContext context, ControlCreationResult controlCreationResult)
        {
            GetOrCreateDataDisplayConversionState(context).ControlCreationResult = controlCreationResult;
        }

        private void SetHasTypeMismatchError(BasicObjectConversionContext context)
        {
            GetOrCreateDataDisplayConversionState(context).SetHasTypeMismatchError();
        }

        internal virtual DataDisplayConversionState GetDataDisplayConversionState(BasicObjectConversionContext context)
        {
            return context.GetBasicObjectConversionState(this) as DataDisplayConversionState;
        }

        internal DataDisplayConversionState GetOrCreateDataDisplayConversionState(BasicObjectConversionContext context)
        {
            // Lazily creates and stores the state, so later calls for the same object and context
            // return the same instance.
            DataDisplayConversionState conversionState = context.GetBasicObjectConversionState(this) as DataDisplayConversionState;

            if (conversionState == null)
            {
                conversionState = new DataDisplayConversionState();
                context.SetBasicObjectConversionState(this, conversionState);
            }

            return conversionState;
        }

        bool IsTopLevelConstant
        {
            get
            {
                return Owner is BlockDiagramConstant;
            }
        }

        internal bool AreAncestorsValidContainers
        {
            get
            {
                // Any ancestor typedef that is mapped makes the chain invalid. Only unmapped
                // typedefs go on to the structural check.
                if (Ancestors.OfType<Typedef>().Any(typedefAncestor => !typedefAncestor.IsUnmappedTypedef))
                {
                    return false;
                }
                return AreNonTypedefAncestorsValidContainers;
            }
        }

        internal bool AreNonTypedefAncestorsValidContainers
        {
            get
            {
                // Walks owners upward from the immediate owner. The walk succeeds on reaching a
                // FrontPanelController or BlockDiagramConstant, and fails on the first unsupported
                // ancestor.
                for (BasicObject ancestor = Owner; ancestor != null; ancestor = ancestor.Owner)
                {
                    if (ancestor is FrontPanelController)
                    {
                        return true;
                    }
                    if (ancestor is BlockDiagramConstant)
                    {
                        return true;
                    }

                    StdCluster cluster = ancestor as StdCluster;
                    if (cluster != null && cluster.HasSpecificClusterImplementation)
                    {
                        // Pluggable containers are not supported at this time...and we are not dealing with an element
                        // of one of the specific clusters (i.e. the actual clusters, not the elements).  These objects
                        // are not currently supported as container elements.
                        return false;
                    }

                    // Else
                    if (cluster == null && !ClassicConversionHelpers.IsControlGrouper(ancestor))
                    {
                        // "Inner worlds" control panes do not count as control groupers.
                        if (!(ancestor is Pane && ancestor.Owner is StdCluster))
                        {
                            // typedefs are not groupers -- however some controls are typedef or otherwise
                            // unconvertible containers for them.
                            if (!(ancestor is IndexArray || ancestor is Typedef))
                            {
                                // For example, a display in a StdCluster inside an IndexArray on a
                                // FrontPanelController returns true. A display under any other
                                // non-grouper object fails here.
                                return false;
                            }
                        }
                    }
                }
                // Reached only when the owner chain ends without meeting a FrontPanelController or
                // BlockDiagramConstant.
                return false;
            }
        }

        public bool IsAValidContainerElement
        {
            get
            {
                return AreAncestorsValidContainers;
            }
        }

        /// <summary>
        /// Get a value specifying whether or not this DataDisplay allow for conversion
        /// into a Typedef.
        /// </summary>
        public virtual bool CanConvertToTypedef
        {
            get
            {
                return true;
            }
        }

        internal Label VisibleLabel
        {
            get
            {
                // Prefers the shown Label, then the shown Caption. When both are hidden, the Label
                // is returned even though it is hidden, and it may be null.
                if (Label != null && !Label.Hidden)
                {
                    return Label;
                }
                // else...
                if (Caption != null && !Caption.Hidden)
                {
                    return Caption;
                }
                // else...
                return Label;
            }
        }

        protected virtual SMRect VisibleCurrentGenBounds
        {
            get
            {
                // Frame part bounds are added as offsets to the position relative to the
                // container. For example, a relative position of (10,20) with a frame at
                // (2,3,50,40) gives (12,23,50,40).
                Rectangle relativeBounds = this.BoundsRelativeToContainer;
                Part framePart = FindPart(PartID.Frame) as Part;
                if (framePart != null)
                {
                    float x = relativeBounds.X + framePart.Bounds.X;
                    float y = relativeBounds.Y + framePart.Bounds.Y;
                    float width = framePart.Bounds.Width;
                    float height = framePart.Bounds.Height;

                    return new SMRect(x, y, width, height);
                }
                // else...
                return new SMRect(relativeBounds.X, relativeBounds.Y, relativeBounds.Width, relativeBounds.Height);
            }
        }

        protected virtual SMRect VisibleCurrentGenBoundsForLabel
        {
            get
            {
                Rectangle relativeBounds = this.BoundsRelativeToContainer;
                Label visibleLabel = VisibleLabel;
                if (visibleLabel != null)
                {
                    // Offsets the visible label's bounds by the container-relative position, in
                    // the same way as the frame in VisibleCurrentGenBounds.
                    float x = relativeBounds.X + visibleLabel.Bounds.X;
                    float y = relativeBounds.Y + visibleLabel.Bounds.Y;
                    float width = visibleLabel.Bounds.Width;
                    float height = visibleLabel.Bounds.Height;

                    return new SMRect(x, y, width, height);
                }
                // else...
                return VisibleCurrentGenBounds;
            }
        }

        internal PartAlignment LabelAlignment
        {
            get
            {
                SMRect controlBounds = VisibleCurrentGenBounds;
                SMRect labelBounds = VisibleCurrentGenBoundsForLabel;

                SMPoint controlCenter = controlBounds.Center;
                SMPoint labelCenter = labelBounds.Center;

                // A label wider than the control flips the left/right choice for labels above or
                // below it.
                bool wideLabel = labelBounds.Width > controlBounds.Width;

                RectangleSide relativeLabelPosition = EstimateRelativeLabelPosition(controlBounds, labelBounds);
                switch (relativeLabelPosition)
                {
                    case RectangleSide.Top:
                        // For example, a label to the right of the control's center gives
                        // TopRight, unless the label is wider than the control, which gives
                        // TopLeft instead.
                        if ((labelCenter.X > controlCenter.X) ^ wideLabel) // XOR
                            return PartAlignment.TopRight;
                        else
                            return PartAlignment.TopLeft;
                    case RectangleSide.Bottom:
                        if ((labelCenter.X > controlCenter.X) ^ wideLabel) // XOR
                            return PartAlignment.BottomRight;
                        else
                            return PartAlignment.BottomLeft;
                    case RectangleSide.Right:
                        // The comparison is strict, so a label whose center has the same Y as the
                        // control's center counts as bottom-aligned.
                        if (labelCenter.Y < controlCenter.Y)
                            return PartAlignment.RightTop;
                        else
                            return PartAlignment.RightBottom;
                    case RectangleSide.Left:
                        if (labelCenter.Y < controlCenter.Y)
                            return PartAlignment.LeftTop;
                        else
                            return PartAlignment.LeftBottom;
                }

                // Returned for any RectangleSide value other than the four handled above.
                return PartAlignment.TopLeft;
            }
        }

        internal virtual TypeMapper CreateTypeMapper(DataDisplayTypeManager dataDisplayTypeManager, ClassicValue data)
        {
            // The default mapper uses only the display's Type. The data argument is ignored here
            // and is available for overrides.
            return new TypeMapper(Type);
        }
        #region IConversionRoot members

        private async Task ConvertConstantMainAsync(BasicObjectConversionContext context, TypeConversionResult result, IConstantContext constantContext)
        {
            // Subclasses can veto conversion through IsConvertible, and in that case nothing is
            // created or logged here.
            if (IsConvertible())
            {
                Literal literal;
                // Typedef types always use the default constant path, bypassing any override of
                // CreateConstantAsync.
                if (result.ConvertedType.IsTypedef())
                {
                    literal = await CreateDefaultConstantAsync(context, result, constantContext);
                }
                else
                {
                    literal = await CreateConstantAsync(context, result, constantContext);
                }

                if (literal != null)
                {
                    await ConfigureConstantAsync(context, literal, constantContext);
                }
            }
        }

        internal virtual Task<Literal> CreateConstantAsync(BasicObjectConversionContext context, TypeConversionResult result, IConstantContext constantContext)
        {
            return CreateDefaultConstantAsync(context, result, constantContext);
        }

        protected async Task<Literal> CreateDefaultConstantAsync(BasicObjectConversionContext context, TypeConversionResult result, IConstantContext constantContext)
        {
            ValriTor type = result.ConvertedType;

            // The literal is created with null as the second argument.
            Literal literal = await context.VirtualInstrument.CreateLiteralAsync(type, null);

            if (literal != null)
            {
                // A warning about paths is added when this display's classic type contains a path
                // type anywhere in it.
                if (ClassicConversionHelpers.ContainsType<NationalInstruments.Conversion.Classic.Types.PathType>(this.Type))
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.PathMayNeedToBeUpdated(ClassicNodeResources.PathConstant));
                }
            }
            else
            {
                ConversionMessage errorMessage = ConversionMessageFactory.ErrorConvertingConstant();
                // When no literal is created, a placeholder node replaces the constant, the error
                // is logged with it, and null is returned so that no configuration runs.
                ReplaceWithPlaceholder(context, ClassicNodeResources.BlockDiagramConstant, errorMessage);
            }

            return literal;
        }

        /// <summary>
        /// Get a name for the supplied converted constant, appropriate for logging name-based
        /// error messages.
        /// </summary>
        /// <param name="literal">The constant of interest.</param>
        /// <returns>A candidate name for the supplied constant.</returns>
        protected string GetConstantName(Literal literal)
        {
            // Whitespace is trimmed, so a label made only of spaces counts as empty.
            string name = Label?.Text?.Value ?? string.Empty;

            name = name.Trim();

            if (string.IsNullOrEmpty(name))
            {
                if (literal.Name != null)
                {
                    // For example, an empty label on a literal named "Numeric" gives
                    // "Numeric(Label Not Specified) [in Block Diagram]", and a label of "  Count "
                    // gives "Count [in Block Diagram]".
                    name = literal.Name + "(Label Not Specified)";
                }
                else
                {
                    name = "Unknown(Label NotSpecified)";
                }
            }
            name += " [in Block Diagram]";

            return name;
        }

        /// <summary>
        /// Adjust supplied NumericBehavior for a numeric literal to match the settings
        /// associated with the supplied PreserveFormatString formatInformation.
        /// </summary>
        /// <param name="behavior">The behavior for the converted literal to be adjusted.</param>
        /// <param name="formatInformation">The format string in use to showcase data on
        /// the OldVI UI.  This specifies how the constant's literal should be (as
        /// accurately as possible) configured to match what the user was intening to see.</param>
        /// <param name="context">The conversion context for the constant in question.</param>
        /// <param name="nodeLabel">The constant's label, or null if none could be obtained,
        /// for the constant converted by <paramref name="behavior"/>.</param>
        protected void ConfigureNumericLiteralBehavior(NumericBehavior behavior, PreserveFormatString formatInformation, BasicObjectConversionContext context, String nodeLabel)
        {
            // Interpretation is forced to Numeric before the format-specific settings are applied.
            // formatInformation is passed both as the receiver and as an argument.
            behavior.Interpretation = MocCommon.SourceModel.LiteralInterpretation.Numeric;
            formatInformation.ConfigureBehaviorAccordingToFormat(behavior, formatInformation, context, nodeLabel);
        }

        internal async Task CreateControlAsync(BasicObjectConversionContext context)
        {
            // A data item context exists only for controls owned directly by a
            // FrontPanelController while a name scope is present.
            DataItemControlContext controlContext = CreateDataItemControlContext(context);
            if (controlContext != null)
            {
                await ConvertControlMainAsync(context, controlContext);
            }
            else if (CanHaveValidControlReferenceInCG)
            {
                // Without a control to build, an empty creation result is recorded so later
                // lookups find a state. A type mismatch is still flagged.
                ControlCreationResult result = new ControlCreationResult(null);
                SetConvertedControlCreationResult(context, result);
                if ((await context.ValueConversionContext.ConvertTypeAsync(this)).HasTypeMismatchError)
                {
                    SetHasTypeMismatchError(context);
                }
            }
        }

        private DataItemControlContext CreateDataItemControlContext(BasicObjectConversionContext context)
        {
            FrontPanelController fpc = Owner as FrontPanelController;
            // The options are computed from the controller twice: once to find the data item, and
            // once to read the Indicator setting.
            if (fpc != null && context.DataItemNameScope != null)
            {
                return new DataItemControlContext(
                    ClassicConversionHelpers.FindDataItem(context, ClassicConversionHelpers.DataAccessorOptionsFromController(fpc, context.ErrorLog)),
                    ClassicConversionHelpers.DataAccessorOptionsFromController(fpc, context.ErrorLog).Indicator);
            }
            return null;
        }

        private async Task ConvertControlMainAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            if (IsConvertible())
            {
                // Channel-typed controls are not created. A message is logged, and no creation
                // result is stored.
                if (DfirTypes.IsAsyncChannelType(controlContext.ControlDataType))
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.CouldNotCreateControlForChannelType());
                    return;
                }

                ControlCreationResult controlCreationResult;
                // Both a placeholder type and a typedef type get a default control. Only the
                // placeholder case attaches the ControlReferenceClassChanged message.
                if (controlContext.ControlDataType == TypeConverter.GenericPlaceholderType || controlContext.ControlDataType.IsTypedef())
                {
                    VisualModel visualModel = await ClassicConversionHelpers.CreateDefaultControlAsync(context, controlContext);

                    controlCreationResult = controlContext.ControlDataType == TypeConverter.GenericPlaceholderType
                        // If they're unmapped typedefs, log a specific conversion message.
                        ? new ControlCreationResult(visualModel, ConversionMessageFactory.ControlReferenceClassChanged(ControlName))
                        // If they're typedefs that have been mapped to strict typedefs, we will have special handling for them.
                        : new ControlCreationResult(visualModel);
                }
                else
                {
                    // Other types go through the virtual creation step, so subclasses can build
                    // specific controls.
                    controlCreationResult = await CreateControlAsync(context, controlContext);
                }

                await ConfigureVisualModelAsync(context, controlContext, controlCreationResult);
            }
        }

        private async Task ConfigureVisualModelAsync(BasicObjectConversionContext context, IControlContext controlContext, ControlCreationResult controlCreationResult)
        {
            VisualModel visualModel = controlCreationResult.VisualModel;
            if (visualModel != null)
            {
                // The VI is notified of the new content before configuration, so configuration
                // works on registered content.
                context.VirtualInstrument.OnContentCreated(visualModel);
                await ConfigureControlAsync(context, visualModel, controlContext);
                // This runs only with a non-null visual model, which
                // ReconfigureControlCreationResult depends on.
                ReconfigureControlCreationResult(controlCreationResult);
            }

            // The creation result is stored even when its visual model is null, so
            // GetConvertedVisualModel returns null for failed controls instead of throwing.
            SetConvertedControlCreationResult(context, controlCreationResult);
            // The type is converted again to read HasTypeMismatchError, and the result is recorded
            // on the conversion state.
            if ((await context.ValueConversionContext.ConvertTypeAsync(this)).HasTypeMismatchError)
            {
                SetHasTypeMismatchError(context);
            }

            LocalizeLabelInfo(context, visualModel);
        }

        private void ReconfigureControlCreationResult(ControlCreationResult controlCreationResult)
        {
            // When the control type cannot carry a control reference, only a message is added, and
            // the label text is used as the control name.
            if (!controlCreationResult.VisualModel.IsControlReferenceSupported())
            {
                 // This control does not have PanelLabelModel; so its label will be dropped but still add a message that control reference is not preserved
                ConversionMessage controlReferenceNotSupported = ConversionMessageFactory.ControlReferenceForControlNotSupported(Label.Text.Value ?? string.Empty);
                controlCreationResult.ConversionMessages.Add(controlReferenceNotSupported);
            }
        }

        /// <summary>
        /// Gets a Boolean value indicating whether or not the current state of this DataDisplay
        /// points to something that can be converted for conversion purposes.
        /// </summary>
        protected virtual bool IsConvertible()
        {
            return true;
        }
        #endregion

        protected virtual Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            return CreateDefaultControlAsync(context, controlContext);
        }

        protected async Task<ControlCreationResult> CreateDefaultControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            VisualModel visualModel = await ClassicConversionHelpers.CreateDefaultControlAsync(context, controlContext);

            DataItemControlContext dataItemControlContext = controlContext as DataItemControlContext;
            if (dataItemControlContext != null)
            {
                // The accessors are copied to a list, so removing items does not change the data
                // item's own sequence while it is iterated.
                List<DataAccessor> dataAccessors = dataItemControlContext.DataItem.DataAccessors.ToList();
                if (dataAccessors.Count > 1)
                {
                    // remove data accessors that have been unplaced, as long as a placed one remains
                    if (dataAccessors.Any(d => !(d.OwningDiagram is DiagramUnplacedItems)))
                    {
                        // ToList takes a snapshot of the unplaced accessors before any removal, so
                        // the list is not changed during its own enumeration.
                        foreach (DataAccessor unplacedAccessor in dataAccessors.Where(d => d.OwningDiagram is DiagramUnplacedItems).ToList())
                        {
                            dataAccessors.Remove(unplacedAccessor);
                            unplacedAccessor.Delete();
                        }
                    }
                }
            }
            ConversionMessage message = ConversionMessageFactory.ControlReferenceClassChanged(ControlName);
            // A created control carries the ControlReferenceClassChanged message. A failed one
            // carries a generic conversion error and no visual model.
            return visualModel != null
                ? new ControlCreationResult(visualModel, message)
                : new ControlCreationResult(null, ConversionMessageFactory.ErrorConvertingObject(ClassicNodeResources.ControlReferenceConstant));
        }

        /// <summary>
        /// Provides an avenue for transforming and further configuring a constant converted
        /// by this DataDisplay.
        /// </summary>
        /// <param name="context">The conversion context for this DataDisplay.</param>
        /// <param name="literal">The constant in question.</param>
        /// <param name="constantContext">The constant context in which this DataDisplay
        /// was converted.</param>
        /// <returns>An asynchronous Task that returns upon completion of configuration of
        /// the specified literal.</returns>
        protected virtual async Task ConfigureConstantAsync(BasicObjectConversionContext context, Literal literal, IConstantContext constantContext)
        {
            // The default configuration is delegated entirely to the constant context.
            await constantContext.ConfigureConstantAsync(context, literal, this);
        }

        /// <summary>
        /// Provides an avenue for transforming and further configuring a control converted
        /// by this DataDisplay.
        /// </summary>
        /// <param name="context">The conversion context for this DataDisplay.</param>
        /// <param name="visualModel">The converted control in question.</param>
        /// <param name="controlContext">The control context in which this DataDisplay
        /// was converted.</param>
        protected virtual Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
        {
            SMRect bounds = VisibleCurrentGenBounds;
            // Width and height are raised to the control's minimum size, and the position is kept.
            visualModel.Bounds = CoerceBoundsToControlSizeLimits(bounds, visualModel);

            controlContext.ConfigureControl(visualModel, context);

            // Auto layout records the classic bounds before coercion, not the coerced ones.
            context.AutoLayoutContext.AddOrUpdateOriginalBoundsMappingPanelItem(visualModel.Identifier, bounds);

            controlContext.ConvertControlDocumentation(this);

            controlContext.ConvertLabel(context, this, visualModel);

            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(visualModel);
            if (vi != null)
            {
                TestLogger.LogCommandLine("DoNotPlaceControl", context.Settings.DoNotPlaceControl);
                // With DoNotPlaceControl set, every top-level control not already unplaced is
                // moved to unplaced items. Without that setting, only hidden top-level controls
                // are moved, and each move logs a message.
                if (context.Settings.DoNotPlaceControl && visualModel.Owner != vi.FrontPanelUnplacedItems && IsTopLevelControl)
                {
                    vi.FrontPanelUnplacedItems.AddChild(visualModel);
                }
                else if (!context.Settings.DoNotPlaceControl && visualModel.Owner != vi.FrontPanelUnplacedItems && Hidden && IsTopLevelControl)
                {
                    vi.FrontPanelUnplacedItems.AddChild(visualModel);
                    context.ErrorLog.LogMessage(ConversionMessageFactory.HiddenControlsMovedToUnplacedItems(Label.Text.Value));
                }
            }
            visualModel.Enabled = !Disabled;
            SetupTabIndex(context, visualModel);

            SetTextAlignment(visualModel);

            return AsyncHelpers.CompletedTask;
        }

        void SetupTabIndex(BasicObjectConversionContext context, VisualModel visualModel)
        {
            List<BasicObject> tabOrder = null;
            SuperCluster cluster = context.OldVirtualInstrument.FrontPanel.Root as SuperCluster;
            if (cluster == null)
            {
                // Without a SuperCluster root, the method returns early, so neither TabIndex nor
                // IsTabStop is set.
                return;
            }
            BasicObject[] allDDOs = cluster.DataDisplays.ToArray();
            if (IsTopLevelControl)
            {
                // We have to rebuild the index here because conversion may block the tab-order of
                // the original and/or new panes.  We want the indexes to be based on the odering
                // in the root pane as other panes can't overlap.  This is why we filter the query
                // here so that the parent of a DataDisplay needs to be a Pane.
                IEnumerable<BasicObject> ddos = allDDOs.Where(dd => dd.Owner is Pane);
                if (ddos.Any())
                {
                    tabOrder = ddos.ToList();
                }
            }
            else
            {
                // Nested controls use the tab order of the page being laid out, when the current
                // layout control is a Page.
                Page page = context.VirtualInstrument.CurrentLayoutControl.CGObject as Page;
                if (page != null)
                {
                    tabOrder = page.DDOInTabOrder;
                }
            }

            if (tabOrder != null)
            {
                // FindIndex looks for this object's Owner in the list and gives -1 when it is
                // absent.
                visualModel.TabIndex = tabOrder.FindIndex(dd => dd == Owner);
            }

            visualModel.IsTabStop = !SkipTabbing;
        }

        protected virtual SMRect CoerceBoundsToControlSizeLimits(SMRect currentGenBounds, VisualModel nextGenNode)
        {
            // For example, classic bounds of 20x10 with a minimum size of 30x8 give 30x10.
            float width = Math.Max(currentGenBounds.Width, nextGenNode.MinimumSize.Width);
            float height = Math.Max(currentGenBounds.Height, nextGenNode.MinimumSize.Height);

            return new SMRect(currentGenBounds.X, currentGenBounds.Y, width, height);
        }

        void SetTextAlignment(VisualModel nextGenControl)
        {
            // Only controls that implement ITextAlignmentModel receive the alignment from
            // TextAlignment.
            ITextAlignmentModel textAlignmentControl = nextGenControl as ITextAlignmentModel;
            if (textAlignmentControl != null)
            {
                textAlignmentControl.TextAlignment = TextAlignment;
            }
        }

        internal IControlContext CreateControlContextForPluginDDO(BasicObjectConversionContext context)
        {
            // A container element context is tried first. Only when none is found does the name
            // scope decide between a control definition context and a data item context.
            IControlContext controlContext = GetContainerElementControlContext(context.VirtualInstrument.CurrentContainerContext);
            if (controlContext == null)
            {
                if (context.DataItemNameScope == null)
                {
                    // These casts require the VI definition to be a GTypeControlDefinition whose
                    // type definition is a GTypeDefinition. An unset underlying type leaves the
                    // result null.
                    GTypeControlDefinition controlDefinition = (GTypeControlDefinition)context.VirtualInstrument.VirtualInstrumentDefinition;
                    GTypeDefinition typeDefinition = (GTypeDefinition)controlDefinition.TypeDefinition;
                    if (!typeDefinition.UnderlyingType.IsUnset())
                    {
                        controlContext = new ControlDefinitionControlContext(controlDefinition, context.ErrorLog, typeDefinition.UnderlyingType);
                    }
                }
                else
                {
                    controlContext = CreateDataItemControlContext(context);
                }
            }
            return controlContext;
        }

        internal async Task ConfigurePluginVisualModelAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
        {
            // A null visual model becomes a creation result that carries only the error message.
            // Either way, the shared configure path runs.
            ControlCreationResult controlCreationResult = (visualModel != null)
                ? new ControlCreationResult(visualModel)
                : new ControlCreationResult(null, ConversionMessageFactory.ErrorConvertingObject(ClassicNodeResources.ControlReferenceConstant));

            await ConfigureVisualModelAsync(context, controlContext, controlCreationResult);
        }

        private void LocalizeLabelInfo(BasicObjectConversionContext context, VisualModel visualModel)
        {
            if (visualModel != null)
            {
                // Label localization is recorded when a localized culture is set or the classic
                // VI's localization status is Neutral.
                if (context.Settings.LocalizedCulture != null ||
                    context.OldVirtualInstrument.GetLocalizationStatus() == LocalizationPolicy.Neutral)
                {
                    IPanelLabel label = visualModel.ToPanelControl().Label;
                    if (label != null && Caption != null)
                    {
                        // The new label's text is recorded as the non-localized string and the
                        // classic Caption's text as the localized one.
                        LocalizationEntry localizationEntry = new LocalizationEntry()
                        {
                            ConvertedElement = (Element)label,
                            LocalizedProperty = LabelModel.TextSymbol,
                            NonLocalizedString = label.Text,
                            LocalizedString = Caption.Text.Value
                        };
                        context.LocalizedProperties.Add(localizationEntry);
                    }
                }
            }
        }

        RectangleSide EstimateRelativeLabelPosition(SMRect nodeBounds, SMRect labelBounds)
        {
            SMPoint centerNode = nodeBounds.Center;
            SMPoint centerLabel = labelBounds.Center;
            // The aspect ratio is width over height and serves as the slope of the node's
            // diagonals.
            float aspectRatio = nodeBounds.Width / nodeBounds.Height;

            // The slope is |dx/dy| between the two centers. When the Y values are equal, it is set
            // to the aspect ratio, which is not less than itself, so the case falls to Left or
            // Right.
            float slope = centerLabel.Y == centerNode.Y
                ? aspectRatio
                : Math.Abs((centerLabel.X - centerNode.X) / (centerLabel.Y - centerNode.Y));
            // For example, a 100x20 node has an aspect ratio of 5. A label center offset by dx=30
            // and dy=-15 gives a slope of 2, which is less than 5, so the label counts as Top.
            if (slope < aspectRatio)
            {
                if (centerLabel.Y < centerNode.Y)
                    return RectangleSide.Top;
                else
                    return RectangleSide.Bottom;
            }
            // else...
            if (centerLabel.X > centerNode.X)
                return RectangleSide.Right;
            else
                return RectangleSide.Left;
        }
    }
}
