/*
 * Decides how a converted Classic front-panel control is configured, labeled and typed, depending
 * on whether it stands alone or sits inside an array or cluster. ControlContext holds three flags
 * that ConfigureControl reads to add the visual model to the front panel and bind it, plus label
 * helpers shared by the subclasses. ContainerContext.CreateContainerContext picks a context from
 * the display's owner: a front-panel controller yields a data-item or control-definition context,
 * while a cluster or array parent yields an element context pointing back at the enclosing
 * container's context. Element contexts derive their data type, direction and binding name from
 * that parent context, so it must be set before they are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Base for the per-control conversion strategy: subclasses supply the data type, documentation
    /// conversion and default UI model, while the flags below steer ConfigureControl.
    /// </summary>
    public abstract class ControlContext : IControlContext
    {
        /// <summary>
        /// All three flags start false, so the base ConfigureControl does nothing until a subclass
        /// or caller sets them.
        /// </summary>
        private bool _addToParentContainer;
        private bool _requiresBinding;
        private bool _isIndicator;

        public abstract void ConvertControlDocumentation(DataDisplay control);
        public abstract Task<IEnumerable<Element>> CreateDefaultUIModelAsync(BasicObjectConversionContext context);
        public abstract ValriTor ControlDataType { get; }


        /// <summary>
        /// The model is added to the front panel first and bound second; with both flags false the
        /// model is left untouched.
        /// </summary>
        public virtual void ConfigureControl(VisualModel visualModel, BasicObjectConversionContext context)
        {
            if (_addToParentContainer) context.VirtualInstrument.AddFrontPanelVisualElement(visualModel);

            if (_requiresBinding) context.VirtualInstrument.BindVisualModelAndDataItem(visualModel, this);
        }

        /// <summary>
        /// Copies alignment, text color, text and visibility from the classic label onto the
        /// converted control's label; nothing happens when the visual model has no panel control or
        /// that control has no label.
        /// </summary>
        public virtual void ConvertLabel(BasicObjectConversionContext context, DataDisplay dataDisplay, VisualModel visualModel)
        {
            // The controller is null when the display is not owned by a front-panel controller,
            // which forces the raw label-text branch below.
            var frontPanelController = dataDisplay.Owner as FrontPanelController;
            var label = dataDisplay.Label;

            // CommitAndBeginNewTransation because MergeResult seems to use ElementUpgrader to construct its ElementsAdded collection
            context.VirtualInstrument.CommitAndBeginNewTransaction();

            // set the control label if the converted control has one.
            var controlPanelModel = visualModel.ToPanelControl();
            if (controlPanelModel?.Label != null)
            {
                var labelModel = controlPanelModel.Label as LabelModel;
                if (labelModel != null)
                {
                    labelModel.LabelAlignment = dataDisplay.LabelAlignment;
                    SetLabelTextColor(label, labelModel);
                }

                // The text comes from the data item name scope only when both the scope and a
                // controller exist, so it follows the processed data item name; otherwise the
                // classic label text is used, which may be null.
                string controlLabel = string.Empty;
                if ((context.DataItemNameScope != null) && (frontPanelController != null))
                {
                    var accessorOptions = ClassicConversionHelpers.DataAccessorOptionsFromController(frontPanelController, context.ErrorLog);
                    controlLabel = context.DataItemNameScope.ProcessDataItemName(accessorOptions.NameSource, true);
                }
                else
                {
                    controlLabel = label?.Text?.Value;
                }

                // A null, empty or whitespace-only name keeps whatever text the label model
                // already has.
                if (!string.IsNullOrWhiteSpace(controlLabel))
                {
                    controlPanelModel.Label.Text = controlLabel;
                }


                SetLabelVisibility(label, controlPanelModel);
            }
        }

        /// <summary>
        /// A null classic label leaves the label model's color as it is.
        /// </summary>
        protected void SetLabelTextColor(Label classicLabel, LabelModel labelModel)
        {
            // Only set if there's a single text run, otherwise let be defaults in dialog control.
            if (classicLabel?.Text.FontRuns.Count == 1)
            {
                // With exactly one run its color stands for the whole label; the System.Drawing
                // color is converted to the source-model color type.
                System.Drawing.Color textRunColor = classicLabel.Text.FontRuns[0].Color;
                labelModel.Foreground = textRunColor.ToSMColor();
            }
        }

        /// <summary>
        /// The label stays visible when either the classic label or the owning display's caption is
        /// shown, so a hidden label with a visible caption still gives Visible true; a null classic
        /// label leaves visibility unchanged.
        /// </summary>
        protected void SetLabelVisibility(Label classicLabel, IPanelControlModel controlPanelModel)
        {
            if (classicLabel != null)
            {
                Label classicCaption = null;
                var dataDisplay = classicLabel.Owner as DataDisplay;
                if (dataDisplay != null)
                {
                    classicCaption = dataDisplay.Caption;
                }
                
                controlPanelModel.Label.Visible = !classicLabel.Hidden || (classicCaption != null && !classicCaption.Hidden);
            }            
        }

        /// <summary>
        /// Read by the base ConfigureControl to place the model on the front panel; the array and
        /// cluster element contexts set it in their constructors and read it to add the model to
        /// their container.
        /// </summary>
        public bool AddToParentContainer
        {
            get { return _addToParentContainer; }
            set { _addToParentContainer = value; }
        }
        
        /// <summary>
        /// Checked by the base ConfigureControl before binding the model to this context.
        /// </summary>
        public bool RequiresBinding
        {
            get { return _requiresBinding; }
            set { _requiresBinding = value; }
        }

        /// <summary>
        /// Element contexts read their parent's value to choose Indicator or Writable
        /// directionality for the control they create.
        /// </summary>
        public bool CreateIndicator
        {
            get { return _isIndicator; }
            set { _isIndicator = value; }
        }
    }

    /// <summary>
    /// Represents the association between a visual element and a kind of control context.  This is
    /// used for things like array elements and cluster elements that need to do custom conversion
    /// of controls.
    /// </summary>
    public class ContainerContext
    {
        public ContainerContext(IViewElementParent visualElement, IControlContext controlContext)
        {
            ContainerVisualElement = visualElement;
            ControlContext = controlContext;
        }

        public IViewElementParent ContainerVisualElement { get; }

        public IControlContext ControlContext { get; }

        /// <summary>
        /// Returns the context used to convert controls placed inside dataDisplay's container, or
        /// null when the owner is neither a front-panel controller, a cluster nor an IndexArray.
        /// </summary>
        public static ContainerContext CreateContainerContext(BasicObjectConversionContext context, DataDisplay dataDisplay, IViewElementParent viewElementParent)
        {
            if (dataDisplay.Owner is FrontPanelController)
            {
                var frontPanelController = dataDisplay.Owner as FrontPanelController;
                if (context.DataItemNameScope != null)
                {
                    var options = ClassicConversionHelpers.DataAccessorOptionsFromController(frontPanelController, context.ErrorLog);
                    var dataItem = ClassicConversionHelpers.FindDataItem(context, ClassicConversionHelpers.DataAccessorOptionsFromController(frontPanelController, context.ErrorLog));
                    // A typedef data type yields no container context, so the caller gets null for
                    // typedef containers.
                    if (dataItem.DataType.IsTypedef())
                    {
                        return null;
                    }
                    // Direction comes from the controller's accessor options, and the data item is
                    // looked up from the same options.
                    var controlContext = new DataItemControlContext(dataItem, options.Indicator);
                    return new ContainerContext(viewElementParent, controlContext);
                }
                ClassicConversionHelpers.DataAccessorOptionsFromController(frontPanelController, context.ErrorLog);
                // Without a name scope the casts require a GTypeControlDefinition whose type
                // definition is a GTypeDefinition; any other definition throws
                // InvalidCastException.
                var controlDefinition = (GTypeControlDefinition)context.VirtualInstrument.VirtualInstrumentDefinition;
                var typeDefinition = (GTypeDefinition)controlDefinition.TypeDefinition;
                var definitionControlContext = new ControlDefinitionControlContext(controlDefinition, context.ErrorLog, typeDefinition.UnderlyingType);
                return new ContainerContext(viewElementParent, definitionControlContext);
            }

            // Nested element contexts refer to the VI's current container context, which is how
            // nesting chains back to the outermost control's data type.
            var parentContainerContext = context.VirtualInstrument.CurrentContainerContext;
            ContainerElementControlContext controlContext2 = null;

            // Cluster membership is checked before array ownership, and a cluster member records
            // its index within the cluster.
            var ownerCluster = dataDisplay.GetVisualParentAsCluster();
            if (ownerCluster != null)
            {
                var index = ownerCluster.GetClusterElementIndex(dataDisplay);
                controlContext2 = new ClusterElementControlContext(parentContainerContext, index);
            }
            else if (dataDisplay.Owner is IndexArray)
            {
                controlContext2 = new ArrayElementControlContext(parentContainerContext);
            }

            if (controlContext2 != null)
            {
                return new ContainerContext(viewElementParent, controlContext2);
            }

            return null;
        }
    }

    /// <summary>
    /// Shared base for array and cluster elements: it builds a default control for the element's
    /// data type and takes its direction from the parent container's CreateIndicator flag.
    /// </summary>
    public abstract class ContainerElementControlContext : ControlContext
    {
        private ContainerContext _parentContainerContext;

        public override void ConvertLabel(BasicObjectConversionContext context, DataDisplay dataDisplay, VisualModel visualModel)
        {
            // empty implementation because cluster and array elements actually don't use labels, but the converter doesn't know that.  Doing
            // nothing here prevents the converter from setting the label which references the (now non-existent) label model. 
        }

        /// <summary>
        /// Picks palette, scope and merge target from the VI definition: a GTypeControlDefinition
        /// uses its control panel, a VirtualInstrument its unplaced front-panel items, and with
        /// neither all three stay null. Only the first created result is merged; an empty result
        /// returns an empty sequence.
        /// </summary>
        public override async Task<IEnumerable<Element>> CreateDefaultUIModelAsync(BasicObjectConversionContext context)
        {
            var addedElements = Enumerable.Empty<Element>();

            string panelPaletteIdentifier = null;
            IQualifiedScope enclosingScope = null;
            Element mergeLocation = null;
            var node = context.VirtualInstrument.VirtualInstrumentDefinition as GTypeControlDefinition;
            var vi = context.VirtualInstrument.VirtualInstrumentDefinition as VirtualInstrument;
            if (node != null)
            {
                panelPaletteIdentifier = node.GetPanelPaletteIdentifier();
                enclosingScope = node.ParentScope;
                mergeLocation = node.ControlPanel;
            }
            // This was added so that user controls have a disco location to go onto, so we use the host instead of the imaginary "front panel container"
            else if (vi != null)
            {
                panelPaletteIdentifier = vi.PanelPaletteIdentifier;
                mergeLocation = vi.FrontPanelUnplacedItems;
                enclosingScope = vi.ParentScope;
            }

            var controlBuilder = ControlBuilder.GetControlBuilder(context.Host);
            var createControlContext = new CreateControlContext(context.Host,
                panelPaletteIdentifier,
                enclosingScope, this.ControlDataType,
                ParentContainerContext.ControlContext.CreateIndicator ? Directionality.Indicator : Directionality.Writable);

            // The open transaction is committed before awaiting control creation and a new one
            // begun afterwards, so a transaction is open again when this returns.
            context.VirtualInstrument.CommitTransaction();
            var results = await controlBuilder.CreateControlAsync(createControlContext);
            context.VirtualInstrument.BeginTransaction();

            if (results.Any())
            {
                var scriptResolver = new MergeScriptResolver(
                    MergeScript.FromResult(results.FirstOrDefault(), context.Host),
                    context.Host);
                var mergeResult = scriptResolver.Merge(mergeLocation);
                // Remove the bindings from the visual model, the bindable will be rebound at the end of the conversion
                mergeResult.ElementsAdded.OfType<VisualModel>().FirstOrDefault().ToBindable().RemoveBindings(mergeLocation);
                addedElements = mergeResult.ElementsAdded;
            }

            return addedElements;
        }

        /// <summary>
        /// Must be set before any member that reads it; both derived constructors assign it first.
        /// </summary>
        protected ContainerContext ParentContainerContext
        {
            get { return _parentContainerContext; }
            set { _parentContainerContext = value; }
        }

        /// <summary>
        /// Only sets directionality from the parent; unlike the base ControlContext it neither adds
        /// the model to the front panel nor binds it.
        /// </summary>
        public override void ConfigureControl(VisualModel visualModel, BasicObjectConversionContext context)
        {
            Directionality directionality = ParentContainerContext.ControlContext.CreateIndicator ? Directionality.Indicator : Directionality.Writable;
            visualModel.SetDirectionality(directionality);
        }
    }

    /// <summary>
    /// Implements the conversion logic for handling the conversion of an element of an array in
    /// a Classic VI.
    /// </summary>
    public class ArrayElementControlContext : ContainerElementControlContext
    {
        /// <summary>
        /// The enclosing array's context supplies this element's type through its data type and the
        /// direction through its CreateIndicator flag.
        /// </summary>
        public ArrayElementControlContext(ContainerContext arrayControlContext)
        {
            ParentContainerContext = arrayControlContext;
            AddToParentContainer = true;
            RequiresBinding = true;
        }

        public override void ConfigureControl(VisualModel visualModel, BasicObjectConversionContext context)
        {
            // Configure the Directionality of the control prior to adding it to the available as a child element in the viewer.
            base.ConfigureControl(visualModel, context);

            var arrayViewerModel = ParentContainerContext.ContainerVisualElement as ArrayViewerModel;
            // Rank is taken from the array's data type; a rank of 0 leaves the viewer's Dimensions
            // unchanged.
            int rank = ParentContainerContext.ControlContext.ControlDataType.GetRankIfArray();

            if ((arrayViewerModel != null) && AddToParentContainer)
            {
                // When the converted element is itself an array viewer, its inner element becomes
                // the array element; otherwise the model itself does.
                var tempModel = visualModel as ArrayViewerModel;
                if (tempModel != null)
                {
                    var visualElementModel = tempModel.ArrayElement as VisualModel;
                    arrayViewerModel.ArrayElement = visualElementModel;
                }
                else
                {
                    arrayViewerModel.ArrayElement = visualModel;
                }

                if (rank != 0)
                {
                    arrayViewerModel.Dimensions = rank;
                }
            }

            // this is necessary because MergeResult seems to use ElementUpgrader to construct its ElementsAdded collection
            context.VirtualInstrument.CommitAndBeginNewTransaction();
        }

        /// <summary>
        /// Element type of the enclosing array's data type.
        /// </summary>
        public override ValriTor ControlDataType
        {
            get { return ParentContainerContext.ControlContext.ControlDataType.GetElementTypeIfArray(); }
        }

        /// <summary>
        /// Sets the array element's info tip to the last string of the classic description; nothing
        /// happens if the container is not an array viewer, it has no element, or the control has
        /// no description.
        /// </summary>
        public override void ConvertControlDocumentation(DataDisplay control)
        {
            var arrayViewerModel = ParentContainerContext.ContainerVisualElement as ArrayViewerModel;
            if (arrayViewerModel != null)
            {
                var element = arrayViewerModel.ArrayElement;
                if (element != null && control.Description != null)
                {
                    string label = control.Description.Strings.Last();
                    element.SetInfoTipDescription(label);
                }
            }
        }
    }

    /// <summary>
    /// Implements the conversion logic for handling the conversion of an element of a cluster in
    /// a Classic VI.
    /// </summary>
    public class ClusterElementControlContext : ContainerElementControlContext
    {
        /// <summary>
        /// Position of this member in the parent cluster, used to find its type, binding name and
        /// visual component.
        /// </summary>
        private readonly int _clusterElementIndex;

        public ClusterElementControlContext(ContainerContext clusterControlContext, int clusterElementIndex)
        {
            ParentContainerContext = clusterControlContext;
            _clusterElementIndex = clusterElementIndex;
            AddToParentContainer = true;
            RequiresBinding = true;
        }

        public override void ConfigureControl(VisualModel visualModel, BasicObjectConversionContext context)
        {
            // Configure the Directionality of the control prior to adding it to the available as a child element in the viewer.
            base.ConfigureControl(visualModel, context);

            // Only a ClusterModel container gets the child and the binding expression; the
            // transaction is committed and restarted in either case.
            var clusterViewerModel = ParentContainerContext.ContainerVisualElement as ClusterModel;
            if (clusterViewerModel != null)
            {
                if (AddToParentContainer)
                {
                    clusterViewerModel.AddChild(visualModel);
                }

                // explicitly bind cluster control to the appropriately named cluster
                var controlPanelModel = visualModel.ToBindable();
                // The name is the cluster member's name, so index 1 binds to the second member of
                // the parent type; the same name keys the ClusterBindingExpression.
                controlPanelModel.Name = GetControlBindingName();
                visualModel.SetPropertyExpression(controlPanelModel.DefaultBindableProperty, new ClusterBindingExpression(clusterViewerModel, controlPanelModel, controlPanelModel.Name));
            }

            // this is necessary because MergeResult seems to use ElementUpgrader to construct its ElementsAdded collection
            context.VirtualInstrument.CommitAndBeginNewTransaction();
        }

        /// <summary>
        /// Member type at _clusterElementIndex in the parent cluster's data type; ElementAt throws
        /// ArgumentOutOfRangeException when the index reaches the member count.
        /// </summary>
        public override ValriTor ControlDataType
        {
            get
            {
                var parentDataType = ParentContainerContext.ControlContext.ControlDataType;
                return parentDataType.GetMembers().ElementAt(_clusterElementIndex).GetDataType();
            }
        }

        private string GetControlBindingName()
        {
            return ParentContainerContext.ControlContext.ControlDataType.GetMembers().ElementAt(_clusterElementIndex).GetName();
        }

        /// <summary>
        /// Same as the array case, but the target is the cluster's non-label visual component at
        /// this member's index.
        /// </summary>
        public override void ConvertControlDocumentation(DataDisplay control)
        {
            var clusterViewerModel = ParentContainerContext.ContainerVisualElement as ClusterModel;
            if (clusterViewerModel != null)
            {
                var element = clusterViewerModel.Components.OfType<VisualModel>().Where(x => !(x is LabelModel)).ElementAt(_clusterElementIndex);        // ensure the label doesn't get selected.
                if (element != null && control.Description != null)
                {
                    string label = control.Description.Strings.Last();
                    element.SetInfoTipDescription(label);
                }
            }
        }

        /// <summary>
        /// Unlike the base, the label text is forced to the cluster member name from the data type
        /// and any difference from the original classic label text is logged.
        /// </summary>
        public override void ConvertLabel(BasicObjectConversionContext context, DataDisplay dataDisplay, VisualModel visualModel)
        {
            var label = dataDisplay.Label;

            // set the control label if the converted control has one.
            var controlPanelModel = visualModel.ToPanelControl();
            if (controlPanelModel?.Label != null)
            {
                var labelModel = controlPanelModel.Label as LabelModel;
                if (labelModel != null)
                {
                    labelModel.LabelAlignment = dataDisplay.LabelAlignment;
                    SetLabelTextColor(label, labelModel);
                }

                var controlLabel = GetControlBindingName();
                if (!string.IsNullOrWhiteSpace(controlLabel))
                {
                    controlPanelModel.Label.Text = controlLabel;
                }

                var originalName = label?.Text?.Value;
                // Ordinal comparison is case-sensitive, so a classic label "Count" on a member
                // named "count" logs a message, as does a null original name against non-null
                // text.
                if (string.Compare(originalName, controlPanelModel.Label.Text, StringComparison.Ordinal) != 0)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ClusterElementNameMustMatchDataType(originalName, controlPanelModel.Label.Text));
                }

                SetLabelVisibility(label, controlPanelModel);
            }
        }

    }
}
