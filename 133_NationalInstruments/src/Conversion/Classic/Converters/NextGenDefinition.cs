using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Globalization;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using Diagram = NationalInstruments.SourceModel.Diagram;
using ConnectorPane = NationalInstruments.SourceModel.ConnectorPane;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Extensions to ITerminalMapping
    /// </summary>
    public static class TerminalMappingExtensions
    {
        /// <summary>
        /// Returns a mapping of terminals to NextGen source model objects from a set of classic terminals
        /// </summary>
        /// <param name="terminalMapping">Terminal mapping</param>
        /// <param name="currentGenTerminals">The classic terminals to create classic terminals for</param>
        /// <returns>Dictionary keyed by classic terminals with NextGen objects corresponding to connectors</returns>
        public static Dictionary<NationalInstruments.Conversion.Classic.Heap.Terminal, object> GetMapSubset(this ITerminalMapping terminalMapping, IEnumerable<NationalInstruments.Conversion.Classic.Heap.Terminal> currentGenTerminals)
        {
            // Builds a fresh dictionary on every call. A terminal that occurs more than once in
            // the input keeps a single entry, and the value is whatever the mapping returns for
            // it, which can include null.
            Dictionary<NationalInstruments.Conversion.Classic.Heap.Terminal, object> terminalSubset = new Dictionary<NationalInstruments.Conversion.Classic.Heap.Terminal, object>();
            foreach (NationalInstruments.Conversion.Classic.Heap.Terminal terminal in currentGenTerminals)
            {
                // The indexer is used instead of Add, so a duplicate terminal overwrites its
                // earlier entry rather than throwing.
                terminalSubset[terminal] = terminalMapping.GetTerminal(terminal);
            }
            return terminalSubset;
        }
    }

    /// <summary>
    /// Handles requests from various Conversion Libraries to each other using LabVIEW Classic objects as the base types.
    /// </summary>
    /// <remarks>
    /// NextGenDefinition is intended to be an abstract interface into the context of either a single virtual instrument
    /// or a block diagram on which all conversions of the mocontrols will operate.  It provides access to a
    /// definition and that definition's block diagram and front panel for the conversion libraries.
    /// </remarks>
    public class NextGenDefinition
    {
        /// <summary>
        /// Holds a reference to the Source Model Virtual Instrument definition upon which all converted objects will be added.
        /// </summary>
        private readonly Definition _definition;
        /// <summary>
        /// This is captured once at construction. For a type definition it is the default control's
        /// panel, not a virtual instrument's front panel.
        /// </summary>
        private readonly ControlPanelModel _controlPanel;
        private readonly NextGenLayoutControl _frontPanelLayoutControl;
        /// <summary>
        /// This is ForPersistence when converting a virtual instrument and Discardable when
        /// converting a type definition. Every transaction begun by this instance uses it.
        /// </summary>
        private readonly TransactionPurpose _transactionPurpose;
        private readonly IElementCreateInfo _elementCreateInfo;
        /// <summary>
        /// Gets and sets the current object under conversion.
        /// </summary>
        internal BasicObjectConversionContext Context { get; set; }
        /// <summary>
        /// Gets the auto layout context.
        /// </summary>
        public AutoLayoutContext AutoLayoutContext { get; }

        /// <summary>
        /// Holds a stack of references Source Model Diagrams representing the current Diagram on which NaveVIB
        /// should be placing conversions from the converted virtual instrument.  We hold the object because we need
        /// to change this value occasionally to place new item on diagram for breakpoints while we're deep in a conversion.
        /// </summary>
        private readonly Stack<Diagram> _nextGenDiagrams = new Stack<Diagram>();
        /// <summary>
        /// The layout control, diagram, container and constant stacks are parallel scopes. Each
        /// push must be matched by exactly one pop, or later conversions land on the wrong owner.
        /// </summary>
        private readonly Stack<NextGenLayoutControl> _nextGenLayOutControlModels = new Stack<NextGenLayoutControl>();
        private readonly Stack<ContainerContext> _nextGenContainerContexts = new Stack<ContainerContext>();
        private readonly Stack<ConstantContainerContext> _nextGenConstantContainerContext = new Stack<ConstantContainerContext>();
        private readonly List<SequenceStructure> _unsupportedSequenceStructures = new List<SequenceStructure>();

        /// <summary>
        /// This is null whenever no transaction is open. BeginTransaction, CommitTransaction and
        /// CancelTransaction are the only places that set it.
        /// </summary>
        private IActiveTransaction _activeTransaction;

        /// <summary>
        /// Your friendly constructor.
        /// </summary>
        /// <param name="virtualInstrument">The virtual instrument being converted.</param>
        /// <param name="host">The composition host.</param>
        public NextGenDefinition(VirtualInstrument virtualInstrument, Composition.ICompositionHost host)
        {
            // The base-typed field holds the virtual instrument, so the properties that cast
            // _definition to VirtualInstrument work only for instances built through this
            // constructor.
            _definition = virtualInstrument;
            _controlPanel = virtualInstrument.FrontPanel;
            _frontPanelLayoutControl = new NextGenLayoutControl(_controlPanel);
            _activeTransaction = null;

            _elementCreateInfo = new ElementCreateInfo(host);
            _transactionPurpose = TransactionPurpose.ForPersistence;
            AutoLayoutContext = new AutoLayoutContext(this, host);
        }

        /// <summary>
        /// Your friendly constructor.
        /// </summary>
        /// <param name="typeDefinition">The type definition being converted.</param>
        /// <param name="host">The composition host.</param>
        public NextGenDefinition(TypeDefinition typeDefinition, Composition.ICompositionHost host)
        {
            // Here the field holds the default control rather than a VirtualInstrument. Members
            // that cast with "as VirtualInstrument" then get null and throw NullReferenceException
            // when dereferenced.
            _definition = typeDefinition.DefaultControl;
            _controlPanel = ((PanelDefinition)typeDefinition.DefaultControl).ControlPanel;
            _frontPanelLayoutControl = new NextGenLayoutControl(_controlPanel);
            _activeTransaction = null;

            _elementCreateInfo = new ElementCreateInfo(host);
            _transactionPurpose = TransactionPurpose.Discardable;
            AutoLayoutContext = new AutoLayoutContext(this, host);
        }

        /// <summary>
        /// Gets the definition being converted.
        /// </summary>
        public Definition VirtualInstrumentDefinition => _definition;

        /// <summary>
        /// Gets the block diagram of the virtual instrument/function being converted.
        /// </summary>
        public virtual BlockDiagram BlockDiagram => (_definition as VirtualInstrument).BlockDiagram;

        /// <summary>
        /// Gets the connector pane of the virtual instrument/function being converted.
        /// </summary>
        public virtual ConnectorPane ConnectorPane => (_definition as VirtualInstrument).ConnectorPane;

        /// <summary>
        /// Gets the current block diagram on which we're building objects.
        /// </summary>
        public Diagram CurrentDiagram => !(_nextGenDiagrams.Any()) ? null : _nextGenDiagrams.Peek();

        /// <summary>
        /// Gets the LayoutControl representing the FrontPanel file of the definition.
        /// </summary>
        internal virtual NextGenLayoutControl FrontPanelLayoutControl => _frontPanelLayoutControl;

        /// <summary>
        /// Gets the unplaced items tray of the virtual instrument's front panel.
        /// </summary>
        public virtual FrontPanelUnplacedItems FrontPanelUnplacedItemsTray => (_definition as VirtualInstrument).FrontPanelUnplacedItems;

        /// <summary>
        /// Gets the front panel of the definition.
        /// </summary>
        public virtual ControlPanelModel FrontPanel => _controlPanel;

        /// <summary>
        /// Adds the given control model to the FP. Used only for conversions (function converters/primitive
        /// converters) that need to add controls to the front panel. For converters of User-created controls
        /// (Controls Editor UUIs, CIIs, or custom conversion dll UUIs), use the ControlCreator provided
        /// in ControlConversionInput, ControlDefinitionControlConversionInput, and PluginConversionInput.
        /// </summary>
        /// <param name="frontPanelControlModel">The control model to add.</param>
        /// <param name="controlContext">The control context of the control.</param>
        public virtual VisualModel AddFrontPanelControlModel(VisualModel frontPanelControlModel, IControlContext controlContext)
        {
            // The element is added before binding, so the binding sees the model already owned by
            // the current layout control.
            AddFrontPanelVisualElement(frontPanelControlModel);

            // Binding ends with a commit checkpoint, so the control is finalized before this
            // method returns.
            BindVisualModelAndDataItem(frontPanelControlModel, controlContext);

            return frontPanelControlModel;
        }

        /// <summary>
        /// Binds the visual model to the data item of the control context, if it has one.
        /// </summary>
        /// <param name="visualModel">The visual model to bind.</param>
        /// <param name="controlContext">The control context of the control.</param>
        public virtual void BindVisualModelAndDataItem(VisualModel visualModel, IControlContext controlContext)
        {
            // Only data item contexts get a binding. Other contexts still reach the commit below.
            var dataItemContext = controlContext as DataItemControlContext;
            if (dataItemContext != null)
            {
                // Get bindable representation of control
                var bindable = visualModel.ToBindable();

                //----------------------
                // Bind DataItem Ref
                //----------------------

                // Cast the context to DataItemControlContext so that we can access the DataItem
                dataItemContext.DataItem.GetFirstAncestorOfType<NationalInstruments.VI.SourceModel.VirtualInstrument>().BindingManager.SetBinding(bindable, bindable.DefaultBindableProperty, dataItemContext.DataItem);
            }

            // This checkpoint insures that the model is in a finalized state
            // before other conversion functions can query it for additional
            // information (such as its owner)
            CommitAndBeginNewTransaction();
        }

        /// <summary>
        /// Adds a model to the front panel by setting its owner to <see cref="CurrentLayoutControl"/> if this
        /// NextGenDefinition is operating on an editable VI's FP.  If the control isn't placed on an editable diagram
        /// this will return the control without setting any owner on the control.
        /// </summary>
        public virtual IViewElement AddFrontPanelVisualElement(IViewElement frontPanelVisualModel)
        {
            // Committing first keeps the add in its own transaction, separate from earlier pending
            // changes.
            CommitAndBeginNewTransaction();
            // With no layout control pushed, the element is returned without an owner.
            CurrentLayoutControl?.Model.AddChild(frontPanelVisualModel);
            return frontPanelVisualModel;
        }


        /// <summary>
        /// Removes all bindings from the visual model.
        /// </summary>
        /// <param name="visualModel">The visual model.</param>
        public void RemoveBindingsFromVisualModel(VisualModel visualModel)
        {
            visualModel.ToBindable().RemoveBindings();
        }

        /// <summary>
        /// Finds the data item with the given name.
        /// </summary>
        /// <param name="name">The data item name.</param>
        public virtual DataItem FindDataItem(string name)
        {
            // This throws NullReferenceException when the definition is not a VirtualInstrument.
            return (_definition as VirtualInstrument).GetDataItem(name);
        }

        /// <summary>
        /// Creates a data item with the given name and adds it to the definition.
        /// </summary>
        /// <param name="name">The data item name.</param>
        public virtual DataItem AddDataItem(string name)
        {
            // Creation goes through ReflectionCreate, so ContentCreated is raised before the name
            // is set.
            var result = ReflectionCreate<DataItem>();
            result.Name = name;
            AddDataItem(result);
            return result;
        }

        /// <summary>
        /// Adds the data item to the definition.
        /// </summary>
        /// <param name="dataItem">The data item to add.</param>
        public virtual void AddDataItem(DataItem dataItem)
        {
            (_definition as VirtualInstrument).AddDataItem(dataItem);
        }

        /// <summary>
        /// Sets the default value of the data item.
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        /// <param name="defaultValue">The default value.</param>
        public virtual void SetDataItemDefaultValue(DataItem dataItem, object defaultValue)
        {
            // The value is stored as given, with no type check against the data item.
            dataItem.DefaultValue = defaultValue;
        }

        /// <summary>
        /// Gets the current layout control model, or null if none has been pushed.
        /// </summary>
        internal virtual NextGenLayoutControl CurrentLayoutControl => !(_nextGenLayOutControlModels.Any()) ? null : _nextGenLayOutControlModels.Peek();

        /// <summary>
        /// This returns null rather than throwing when no context has been pushed.
        /// </summary>
        internal virtual ContainerContext CurrentContainerContext => !(_nextGenContainerContexts.Any()) ? null : _nextGenContainerContexts.Peek();

        /// <summary>
        /// This returns null rather than throwing when no constant context has been pushed.
        /// </summary>
        internal virtual ConstantContainerContext CurrentConstantContainerContext => !(_nextGenConstantContainerContext.Any()) ? null : _nextGenConstantContainerContext.Peek();

        internal ControlDefinitionControlContext ControlDefinitionControlContext { get; set; }

        ////////////////////////////////////////////////////////////////////////
        #region Transaction Methods
        ////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Begins a new transaction. Before beginning a new transaction this method verifies that
        /// there is no transaction currently active.
        /// </summary>
        /// <exception cref="InvalidOperationException">An existing transaction is already active.</exception>
        public virtual void BeginTransaction()
        {
            // Transactions never nest. Callers that may already be inside one should use
            // ExecuteTransacted.
            if (IsTransactionActive())
            {
                throw new InvalidOperationException("A transaction is already active; use CommitTransaction to commit it before beginning a new transaction.");
            }

            // Every transaction carries the same label, and the purpose fixed at construction.
            _activeTransaction = _definition.TransactionManager.BeginConversionTransaction("Discard", _transactionPurpose);
        }

        /// <summary>
        /// Copied from BlockDiagramCommandBase.
        /// Ends the active transaction. Before committing a transaction, this method verifies that
        /// there is a transaction currently active.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// If transaction completed with status FatalError. This is considered as a programmer error.
        /// </exception>
        public virtual void CommitTransaction()
        {
            // This assumes a transaction is active. Calling it with none throws
            // NullReferenceException.
            _activeTransaction.Commit();
            // The status is read before Dispose because it is inspected after the object is
            // released.
            TransactionResultStatus completeStatus = _activeTransaction.Status;
            _activeTransaction.Dispose();
            // The field is cleared before the Failed check, so even a failed commit leaves no
            // active transaction.
            _activeTransaction = null;
            if (completeStatus == TransactionResultStatus.Failed)
            {
                // Nothing is reopened here. After this exception the caller has no transaction
                // until BeginTransaction is called again.
                throw new InvalidOperationException("Transaction completed with status FatalError. Conversion cannot continue.");
            }
        }

        /// <summary>
        /// Checks to see if a transaction is currently active.
        /// </summary>
        /// <returns><c>true</c> is a transaction is active; otherwise, <c>false</c>.</returns>
        public virtual bool IsTransactionActive()
        {
            return _activeTransaction != null;
        }

        /// <summary>
        /// If a transaction is currently active and it contains changes, the active transaction is committed and
        /// a new transaction begun.  This method is used to offer some control over the number of changes made to
        /// the source model that will be discarded in case of a cancellation.
        /// </summary>
        public virtual void CommitAndBeginNewTransaction()
        {
            // Nothing happens when there is no transaction or when the open one is empty, so
            // repeated checkpoints cost nothing.
            if ((_activeTransaction != null) && _activeTransaction.Transactions.Any())
            {
                // Commit and begin run back to back, which keeps a transaction open for the
                // caller's later edits.
                CommitTransaction();
                BeginTransaction();
            }

        }

        /// <summary>
        /// Copied from BlockDiagramCommandBase.
        /// If a transaction is currently active, cancels the active transaction.
        /// </summary>
        public void CancelTransaction()
        {
            // Calling this with no open transaction does nothing.
            if (_activeTransaction != null)
            {
                // Cancel comes before Dispose so the changes are rolled back rather than kept.
                _activeTransaction.Cancel();
                _activeTransaction.Dispose();
                _activeTransaction = null;
            }
        }

        /// <summary>
        /// Finds the transaction manager for the source model Virtual Instrument and opens a transaction on it.
        /// If the transaction fails the exception is caught first, the transaction is cancelled and then the
        /// exception is rethrown.
        /// </summary>
        /// <param name="action">The conversion function to execute.</param>
        public void ExecuteTransacted(Action action)
        {
            // Only the call that opened the transaction commits or cancels it. Nested calls run
            // inside the outer transaction.
            var wasInTransaction = IsTransactionActive();
            try
            {

                // When nested, the action's changes go into the caller's transaction.
                if (!wasInTransaction)
                {
                    // Open the transaction if no transaction is already open.
                    BeginTransaction();
                }

                // Actually invoke our conversion method...
                action.Invoke();
            }
            catch (Exception exception) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                //If we had to open a transaction and something bad happened, we need to cancel our transaction
                if (!wasInTransaction)
                {
                    // After cancel the field is null, so the finally block below does not commit.
                    CancelTransaction();
                }
                // The same exception is rethrown to preserve its stack. Exceptions that the filter
                // rejects skip the cancel, and the finally block then commits.
                throw;
            }
            finally
            {
                // The IsTransactionActive check stops a commit after a cancel, or after the action
                // itself committed without reopening.
                if ((!wasInTransaction) && IsTransactionActive()) // If we opened the transaction, we commit it.
                {
                    // A FatalError here throws from inside finally, replacing any exception
                    // already in flight.
                    CommitTransaction();
                }
            }
        }

        #endregion


        /// <summary>
        /// Handles the push, pops and some common execution for the conversions of various objects requiring the
        /// current block diagram and set up and tear down of transactions.
        /// </summary>
        /// <param name="node">The node which has the details of the object being processed</param>
        /// <param name="parentDiagram">The Diagram/Block Diagram/Whatever you want to call it that should be pushed into context</param>
        /// <param name="callback">The conversion method that we're calling back to.  This is usually a closure.</param>
        public void NodeConversionCallbackWrapper(BasicObject node, Diagram parentDiagram, Action callback)
        {
            // Context must be set before calling with a non-null node, or this throws.
            if (node != null)
            {
                // Begin and end notifications bracket the whole transacted callback, including its
                // diagram push.
                Context.OnBeginConversion(node);
            }

            // With a null diagram the callback runs on whatever diagram is already current.
            if (parentDiagram != null)
            {
                PushDiagram(parentDiagram);
            }

            try
            {
                // This joins an outer transaction if one exists; otherwise it opens and commits
                // its own.
                ExecuteTransacted(callback);
            }
            finally
            {
                // The pop runs in finally so the stack stays balanced when the callback throws.
                if (parentDiagram != null)
                {
                    PopDiagram();
                }
                if (node != null)
                {
                    // This is called in the reverse order of the begin steps: the diagram is
                    // popped first, then conversion of the node ends.
                    Context.OnEndConversion(node);
                }
            }
        }

        /// <summary>
        /// Handles the push, pops and some common execution for the conversions of nodes found on a front panel.
        /// </summary>
        /// <param name="node">The node which has the details of the object being processed</param>
        /// <param name="layoutControlModel">The contextual model.</param>
        /// <param name="callback">The conversion method that we're calling back to.  This is usually a closure.</param>
        public void FrontPanelConversionCallbackWrapper(BasicObject node, NextGenLayoutControl layoutControlModel, Action callback)
        {
            // This mirrors NodeConversionCallbackWrapper but scopes the front panel layout control
            // instead of a diagram.
            if (node != null)
            {
                Context.OnBeginConversion(node);
            }

            if (layoutControlModel != null)
            {
                PushLayoutControl(layoutControlModel);
            }

            try
            {
                // The callback sees the pushed layout control as CurrentLayoutControl, so
                // AddFrontPanelVisualElement parents elements to it.
                ExecuteTransacted(callback);
            }
            finally
            {
                if (layoutControlModel != null)
                {
                    // The pop runs in finally to keep the layout stack balanced on failure.
                    PopLayoutControl();
                }
                if (node != null)
                {
                    Context.OnEndConversion(node);
                }
            }
        }

        /// <summary>
        /// Adds a node that already has its place (the property node converter's merge and reference nodes) at its own
        /// bounds.
        /// </summary>
        public void AddNode<T>(T newNode)
            where T : NationalInstruments.SourceModel.Node
        {
            AddNode(newNode, new Rectangle((int)newNode.Left, (int)newNode.Top, (int)newNode.Width, (int)newNode.Height));
        }

        /// <summary>
        /// Adds the given NodeType to the current Diagram/BlockDiagram.
        /// Use method if the caller has a expressly generated its own type of Node.
        /// </summary>
        /// <typeparam name="T">The type of node being added.</typeparam>
        /// <param name="newNode">The new node.</param>
        /// <param name="originalBounds">The bounds of the orignal Node before the conversion.</param>
        /// <param name="label">The label for the Classic Source Object.</param>
        public virtual void AddNode<T>(T newNode, Rectangle originalBounds, Label label = null)
            where T : NationalInstruments.SourceModel.Node
        {
            // Position is grid-coerced for every node. Size is coerced only for structures,
            // because other nodes keep their own size.
            newNode.Left = StockDiagramGeometries.CoerceToGrid(originalBounds.Left);
            newNode.Top = StockDiagramGeometries.CoerceToGrid(originalBounds.Top);
            // Structures are resized from the original bounds and then shifted by the snap offset,
            // so their borders line up with the grid.
            if (newNode is NationalInstruments.SourceModel.Structure)
            {
                newNode.Width = StockDiagramGeometries.CoerceToGrid(originalBounds.Width);
                newNode.Height = StockDiagramGeometries.CoerceToGrid(originalBounds.Height);

                var offset = StockDiagramGeometries.GetSnapToGridOffset(newNode.TopLeft);
                // Snap node to grid. NaveVIB is coercing to grid in this case, so we're offsetting by the difference.
                // This should be corrected in VIA where StallDataPropViewAction and other actions that operate
                // on nodes and directly manipulates size and location values.
                newNode.Offset(offset);
            }
            // This requires a pushed diagram. With none, CurrentDiagram is null and this throws.
            CurrentDiagram.AddNode(newNode);

            // The uncoerced original bounds are recorded so auto layout can compare them with the
            // placed position.
            AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(newNode.Identifier, originalBounds);

            // Add the label if one is specified.
            AddLabelForNode(newNode, label);

            // A breakpoint is copied only when the object under conversion is a heap node.
            var node = Context.CurrentObjectUnderConversion as NationalInstruments.Conversion.Classic.Heap.Node;
            if (node != null)
            {
                node.ConvertBreakpoint(newNode);
            }
        }

       /// <summary>
       /// Adds label for a node specified by Classic.Label object.
       /// </summary>
       /// <typeparam name="T">The type of the source model node to which to add the label.</typeparam>
       /// <param name="node">Node to add the label to.</param>
       /// <param name="classicLabel">Classic label.</param>
       /// <returns>The added label.</returns>
       public DiagramLabel AddLabelForNode<T>(T node, Label classicLabel)
        where T : NationalInstruments.SourceModel.Node
        {
            DiagramLabel label = null;
            // Null labels, empty label text and unowned nodes get no label, and the method returns
            // null. Ownership is required because label placement is relative to the node's place
            // in the hierarchy.
            if (classicLabel != null && !string.IsNullOrEmpty(classicLabel.Text.Value) && node.Owner != null)
            {
                // The label is created through the node, so it is already in the node's hierarchy
                // before its bounds are set.
                label = node.CreateLabel();
                // When PreferNextGenLabel is set, the text from CreateLabel is kept, but the size
                // below is still measured from the classic text.
                if (!classicLabel.PreferNextGenLabel)
                {
                    label.Text = classicLabel.Text.Value;
                }
                // A hidden classic label is still created, just made invisible.
                label.Visible = !classicLabel.Hidden;

                // Resize the label so it can fit the text. This needs to be done even when PreferNextGenLabel is true
                // because we store the user-specified label bounds as offset from the node.
                var labelSize = ClassicConversionHelpers.GetTextBoxSizeWithDefaults(classicLabel.Text.Value);
                // Only the size changes here. The position comes from SetLabelPosition next.
                label.Bounds = new NationalInstruments.Core.SMRect(label.Bounds.X, label.Bounds.Y, labelSize.Width, labelSize.Height);

                // Update label to its proper position. This will set the stored bounds to the default values based on node position.
                // Note this needs to happen AFTER label has beed added to the node's hierarchy. That's because
                // SetLabelPosition places the label from the node's bounds. So if the node is
                // still not properly positioned then we will store incorrect offset and the label will be mispositioned.
                node.SetLabelPosition(LabelHelpers.GetLabelPosition(node));

                // Classic label bounds are relative to the node. For example, a node at (100, 40)
                // with a label at (0, -15) gives original bounds at (100, 25), using the node's
                // already placed position.
                var originalLabelBounds = new NationalInstruments.Core.SMRect(node.Bounds.X + classicLabel.Bounds.X, node.Bounds.Y + classicLabel.Bounds.Y, classicLabel.Bounds.Width, classicLabel.Bounds.Height);
                // The mapping uses the label's identifier, separate from the node's mapping.
                AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(label.Identifier, originalLabelBounds);
            }
            return label;
        }

        /// <summary>
        /// Adds label for a node specified by text.
        /// </summary>
        /// <typeparam name="T">The type of the source model node to which to add the label.</typeparam>
        /// <param name="node">Node to add the label to.</param>
        /// <param name="labelText">Text of the label to add.</param>
        /// <returns>The added label.</returns>
        public DiagramLabel AddLabelForNode<T>(T node, string labelText)
        where T : NationalInstruments.SourceModel.Node
        {
            DiagramLabel label = null;
            // Empty text or an unowned node gives a null result with no label created.
            if (!string.IsNullOrEmpty(labelText) && node.Owner != null)
            {
                // There is no classic bounds here, so the original bounds come from
                // AddOriginalBoundsForNewLabel rather than from a classic offset.
                label = node.CreateLabel();
                label.Text = labelText;

                // Resize the label so it can fit the text.
                var labelSize = ClassicConversionHelpers.GetTextBoxSizeWithDefaults(labelText);
                label.Bounds = new NationalInstruments.Core.SMRect(label.Bounds.X, label.Bounds.Y, labelSize.Width, labelSize.Height);

                // Update label to its proper position. This will set the stored bounds to the default values based on node position.
                // Note this needs to happen AFTER label has beed added to the node's hierarchy. That's because
                // SetLabelPosition places the label from the node's bounds. So if the node is
                // still not properly positioned then we will store incorrect offset and the label will be mispositioned.
                LabelPosition labelPosition = LabelHelpers.GetLabelPosition(node);
                node.SetLabelPosition(labelPosition);

                // This runs after SetLabelPosition, so it sees the final default placement.
                AutoLayoutContext.AddOriginalBoundsForNewLabel(node, label);
            }
            return label;
        }

        /// <summary>
        /// Adds the given NodeType to the current Diagram/BlockDiagram.
        /// Use method if the caller has a expressly generated its own type of DiagramDecoration.
        /// </summary>
        /// <typeparam name="T">The type of node being added.</typeparam>
        /// <param name="newNode">The new node.</param>
        /// <param name="bounds">The bounds of the orignal Node before the conversion.</param>
        public virtual void AddDecoration<T>(T newNode, Rectangle bounds)
            where T : DiagramDecoration
        {
            // Unlike AddNode, decorations always get their size grid-coerced. They get no label
            // and no breakpoint.
            newNode.Bounds = new NationalInstruments.Core.SMRect(
                StockDiagramGeometries.CoerceToGrid(bounds.X),
                StockDiagramGeometries.CoerceToGrid(bounds.Y),
                StockDiagramGeometries.CoerceToGrid(bounds.Width),
                StockDiagramGeometries.CoerceToGrid(bounds.Height));
            // Decorations go in as content, not as nodes, and need a pushed diagram.
            CurrentDiagram.AddContent(newNode);
            // The uncoerced bounds are recorded for auto layout.
            AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(newNode.Identifier, bounds);
        }

        /// <summary>
        /// Adds the given NodeType to the current Diagram/BlockDiagram.
        /// Use method if the caller has a expressly generated its own type of Structure.
        /// </summary>
        /// <param name="newStructure">The new structure.</param>
        /// <param name="originalBounds">The bounds of the orignal Node before the conversion.</param>
        /// <param name="label">Classic label</param>
        public virtual void AddStructure(NationalInstruments.SourceModel.Structure newStructure, Rectangle originalBounds, Label label = null)
        {
            // The commit isolates changes made before the structure, so its resize happens in a
            // fresh transaction.
            CommitAndBeginNewTransaction(); //Create the transaction so when we resize the item it'll commit.

            // Ensure structure dimensions (e.g. case structure's tab area width and height) are set to the grid,
            // otherwise the structure will have the old borders shifted away from the border they are actually drawn as.
            newStructure.Width = StockDiagramGeometries.CoerceToGrid(newStructure.Width);
            // Each dimension is coerced separately, before AddNode applies the original bounds.
            newStructure.Height = StockDiagramGeometries.CoerceToGrid(newStructure.Height);

            // Adding new nodes to top of Z order because during a conversion of a single object the stacking order is not
            // significant and all FPToBD converters cause bd z-order problems because BD dla already have structures
            // in them (loops which touch the boundary behind the wall).
            AddNode(newStructure, originalBounds, label);

            // The checkpoint after adding makes the structure's child rectangles committed before
            // any later resize.
            CommitAndBeginNewTransaction(); // This prevents attempts to modify the structure's child rect list outside of a transaction while resizing.
        }

        /// <summary>
        /// Takes a specified source and sinks and wires them within the block diagram
        /// </summary>
        /// <param name="terminalA">The source object for the created wires.</param>
        /// <param name="terminalBs">The sinks or targets being wired by the source.</param>
        public virtual void WireTerminals(NationalInstruments.SourceModel.Terminal terminalA, IEnumerable<NationalInstruments.SourceModel.Terminal> terminalBs)
        {
            // A null source wires nothing. A null sinks collection with a non-null source throws
            // when enumerated.
            if (terminalA == null)
                return;
            // Each sink gets its own wire from the same source.
            foreach (var sink in terminalBs)
            {
                // Wires are created on the root diagram, so sources and sinks in nested diagrams
                // can be joined. A diagram must be pushed for this to work.
                CurrentDiagram.FindRootDiagram().WireBetween((WireableTerminal)terminalA, (WireableTerminal)sink);
            }
        }

        /// <summary>
        /// Push the current block diagram onto the back of the queue.
        /// </summary>
        /// <param name="nextGenDiagram">The next gen diagram to use for all subsequent conversions.</param>
        public virtual void PushDiagram(Diagram nextGenDiagram)
        {
            // Despite the summary, this is a stack: the most recent push becomes CurrentDiagram.
            _nextGenDiagrams.Push(nextGenDiagram);
        }

        /// <summary>
        /// Removes the current block diagram from the back of the queue.
        /// </summary>
        public virtual void PopDiagram()
        {
            // Popping an empty stack throws InvalidOperationException.
            _nextGenDiagrams.Pop();
        }

        /// <summary>
        /// Pushes a container context on to the stack
        /// </summary>
        /// <param name="controlContext">The container context to use for all subsequent conversions</param>
        public virtual void PushControlContext(ContainerContext controlContext)
        {
            // This is scoped like the diagram stack, and each push needs a matching
            // PopControlContext.
            _nextGenContainerContexts.Push(controlContext);
        }

        internal virtual void PushConstantContext(ConstantContainerContext constantContext)
        {
            // Each push needs a matching PopConstantContext.
            _nextGenConstantContainerContext.Push(constantContext);
        }

        /// <summary>
        /// Removes the current container context from the stack.
        /// </summary>
        public virtual void PopControlContext()
        {
            // Popping an empty stack throws InvalidOperationException.
            _nextGenContainerContexts.Pop();
        }

        internal void RegisterUnsupportedSequenceStructure(SequenceStructure sequenceStructure)
        {
            // Duplicates are not filtered, so registering the same structure twice lists it twice.
            _unsupportedSequenceStructures.Add(sequenceStructure);
        }

        internal IEnumerable<SequenceStructure> GetUnsupportedSequenceStructures()
        {
            // This returns the live list, so later registrations show up through an earlier
            // result.
            return _unsupportedSequenceStructures;
        }

        internal virtual void PopConstantContext()
        {
            // Popping an empty stack throws InvalidOperationException.
            _nextGenConstantContainerContext.Pop();
        }

        /// <summary>
        /// Pushes a LayoutControl on to the stack
        /// </summary>
        /// <param name="layoutControlModel">The Front Panel to use for all subsequent conversions</param>
        public virtual void PushLayoutControl(NextGenLayoutControl layoutControlModel)
        {
            // The most recent push becomes CurrentLayoutControl.
            _nextGenLayOutControlModels.Push(layoutControlModel);
        }

        /// <summary>
        /// Removes the current LayoutControl from the back of the queue.
        /// </summary>
        public virtual void PopLayoutControl()
        {
            // Popping an empty stack throws InvalidOperationException.
            _nextGenLayOutControlModels.Pop();
        }

        /// <summary>
        /// Creates a new Node of the given type.
        /// </summary>
        /// <typeparam name="TNodeType">The type of node being created.</typeparam>
        /// <returns>The constructed node</returns>
        public virtual TNodeType CreateNode<TNodeType>() where TNodeType : NationalInstruments.SourceModel.Node
        {
            // This raises ContentCreated for the new node.
            return ReflectionCreate<TNodeType>();
        }

        ///<summary>
        /// Creates a new Literal from mocontrol-supplied type and value.
        ///</summary>
        ///<returns>The created literal</returns>
        [Obsolete("Use CreateLiteralAsync instead.", false)]
        [ExcludeFromCodeCoverage]
        public virtual Literal CreateLiteral(Composition.ICompositionHost host, DataTypes.ValriTor type, object value)
        {
            // This blocks on the async path, and the host argument is ignored; the definition's
            // host is used instead.
            return CreateLiteralAsync(type, value).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Asynchronously create a literal merge script.
        /// </summary>
        /// <param name="createLiteralContext">The create literal.</param>
        /// <returns>The merge script build result.</returns>
        public async Task<MergeScriptBuildResult> CreateLiteralMergeScriptAsync(ICreateLiteralContext createLiteralContext)
        {
            // Building the merge script must run with no transaction open. Any open transaction is
            // committed here and reopened afterwards.
            var wasInTransaction = _activeTransaction != null;
            if (wasInTransaction)
            {
                // Bug 1815302: Creating a MergeScript may require locking metadata, which can invoke activations, which could put custom
                // components into any state they want. Avoid that by committing the transaction before building the literal and
                // starting a new transaction afterwards.
                CommitTransaction();
            }

            // If this throws, the transaction is not reopened, and callers that expected one will
            // find none active.
            var creationResult = await createLiteralContext.CreateLiteralAsync(_definition.Host);
            if (wasInTransaction)
            {
                BeginTransaction();
            }

            return creationResult;
        }

        ///<summary>
        /// Creates a new Literal from mocontrol-supplied type and value.
        ///</summary>
        ///<returns>The created literal</returns>
        public virtual async Task<Literal> CreateLiteralAsync(DataTypes.ValriTor type, object value)
        {
            // MergeInto must run after the transaction is restored, because it edits the current
            // diagram.
            var literal = (await CreateLiteralMergeScriptAsync(new CreateLiteralContext(VirtualInstrumentDefinition.ParentScope, type, value))).MergeInto<Literal>(CurrentDiagram);

            // On OM, literals were created with a backpointer to the owner (the DataItem in the BD).
            // But 13.0 NextGen has no need for this; in fact, it causes problems if the BD is coming
            // later on during conversion and AddNode adds it to a different data item. So we'll just
            // create it without backpointer, then afterwards wire it sans backpointer.
            // Its backpointer works on 2013 at time of this writing beacuse BD is AddedAndResolved during
            // this conversion, which we now don't want (during the middle of a comparison operation) --See 
            // ScriptingPass.AddEntityForScopedStructure and  Bug 1682435
            literal.Delete();

            // Only scalar literals are resized to fit their text. For example, a value of 3.5 is
            // measured as the string "3.5"; a null value is measured with a null string.
            if (DataTypes.PFTypes.IsScalar(type))
            {
                var sizeDisplay = ClassicConversionHelpers.GetTextBoxSizeWithDefaults(literal.Value?.ToString());

                // Auto-resize the scalar literal so it fits its value
                literal.Bounds = new NationalInstruments.Core.SMRect(literal.Bounds.X, literal.Bounds.Y, sizeDisplay.Width, sizeDisplay.Height);
            }

            // The event is raised after deletion and resizing, so handlers see the final bounds.
            OnContentCreated(literal);

            return literal;
        }

        /// <summary>
        /// Creates a new BorderNode.
        /// </summary>
        /// <typeparam name="TNodeType">The type of border node being added.</typeparam>
        /// <returns>The new Node</returns>
        public virtual TNodeType CreateBorderNode<TNodeType>() where TNodeType : BorderNode
        {
            // This raises ContentCreated for the new border node.
            return ReflectionCreate<TNodeType>();
        }

        /// <summary>
        /// Creates a new DiagramDecoration.
        /// </summary>
        /// <typeparam name="TNodeType">The type of custom border being added.</typeparam>
        /// <returns>The new DiagramDecoration</returns>
        public virtual TNodeType CreateDecoration<TNodeType>() where TNodeType : DiagramDecoration
        {
            // This raises ContentCreated for the new decoration.
            return ReflectionCreate<TNodeType>();
        }

        /// <summary>
        /// The cache is static and shared by all instances. Dictionary is not thread safe, so
        /// concurrent first use of a type can race.
        /// </summary>
        private static readonly Dictionary<Type, System.Reflection.MethodInfo> _cachedConstructors = new Dictionary<Type, System.Reflection.MethodInfo>();

        /// <summary>
        /// Use reflection to create an element.
        /// </summary>
        /// <typeparam name="TElementType">The type of Element to create</typeparam>
        /// <param name="info">Info used to create an element.</param>
        /// <returns>A created element.</returns>
        public static TElementType ReflectionCreate<TElementType>(IElementCreateInfo info) where TElementType : Element
        {
            // The lookup is reflected once per type and reused afterwards.
            if (!_cachedConstructors.ContainsKey(typeof(TElementType)))
            {
                // The type must declare a public static Create that takes exactly an
                // IElementCreateInfo.
                var constructorInfo = typeof(TElementType).GetMethod("Create", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public, null, System.Reflection.CallingConventions.Any, new Type[] { typeof(IElementCreateInfo) }, null);
                if (constructorInfo == null)
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "The type {0} doesn't have a public static Create(IElementCreateInfo)", typeof(TElementType).Name));
                // The return type must match the requested type exactly. A method returning a base
                // or derived type is rejected.
                if (constructorInfo.ReturnType != typeof(TElementType))
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "{0}.Create(IElementCreateInfo) doesn't return a {0}", typeof(TElementType).Name));
                _cachedConstructors[typeof(TElementType)] = constructorInfo;
            }
            // Exceptions thrown inside Create arrive wrapped in TargetInvocationException.
            return (TElementType)(_cachedConstructors[typeof(TElementType)].Invoke(null, new object[] { info }));
        }

        /// <summary>
        /// Raised when new content is created.
        /// </summary>
        public event EventHandler<CreateContentEventArgs> ContentCreated;

        /// <summary>
        /// Raises the <see cref="ContentCreated"/> event.
        /// </summary>
        /// <param name="newContent">The created content.</param>
        internal virtual void OnContentCreated(Content newContent)
        {
            // This does nothing when there are no subscribers.
            if(ContentCreated != null)
            {
                ContentCreated(this, new CreateContentEventArgs(newContent));
            }
        }

        /// <summary>
        /// Use reflection to create an element.
        /// </summary>
        /// <typeparam name="TElementType">The type of Element to create</typeparam>
        /// <returns>A created element.</returns>
        public virtual TElementType ReflectionCreate<TElementType>() where TElementType : Element
        {
            // Unlike the static overload, this raises ContentCreated when the element is content.
            var element = ReflectionCreate<TElementType>(_elementCreateInfo);
            var content = element as Content;
            if (content != null)
            {
                OnContentCreated(content);
            }
            return element;
        }

        /// <summary>
        /// Creates a new Node of the specified node type.
        /// </summary>
        /// <typeparam name="TNodeType">The type of node being added.</typeparam>
        /// <param name="nodeType">Node Type.</param>
        /// <returns>The constructed node</returns>
        public virtual TNodeType CreateNode<TNodeType>(Type nodeType) where TNodeType : NationalInstruments.SourceModel.Node
        {
            // A null result raises no event and is returned to the caller as is.
            var node = ClassicConversionHelpers.CreateNode<TNodeType>(_definition.Host, nodeType);
            if(node != null)
            {
                OnContentCreated(node);
            }
            return node;
        }

        /// <summary>
        /// Creates a new Node having the specified node factory identifier.
        /// This version uses the VI namespace.
        /// </summary>
        /// <typeparam name="TNodeType">The type of node being added.</typeparam>
        /// <param name="nodeFactoryId">
        /// The fully qualified name of the node factory to use in creating the node.
        /// This name should be able to be resolved against the VI namespace.
        /// </param>
        /// <returns>The constructed node</returns>
        [Obsolete("Use CreateNode(Type) instead of passing string. If you must pass string, call the overload with the explicit namespace.")]
        public virtual TNodeType CreateNode<TNodeType>(string nodeFactoryId) where TNodeType : NationalInstruments.SourceModel.Node
        {
            // The namespace is always the VI namespace, whatever the node factory id.
            return CreateNode<TNodeType>(nodeFactoryId, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        }

        /// <summary>
        /// Creates a new Node having the specified node factory identifier.
        /// </summary>
        /// <typeparam name="TNodeType">The type of node being added.</typeparam>
        /// <param name="nodeFactoryId">
        /// The fully qualified name of the node factory to use in creating the node.
        /// This name should be able to be resolved against the passed in <paramref name="nodeNamespace" />.
        /// </param>
        /// <param name="nodeNamespace">The namespace to use in resolving the node factory names.</param>
        /// <returns>The constructed node</returns>
        public virtual TNodeType CreateNode<TNodeType>(string nodeFactoryId, string nodeNamespace) where TNodeType : NationalInstruments.SourceModel.Node
        {
            // A null result raises no event and is returned as is.
            var node = ClassicConversionHelpers.CreateNode<TNodeType>(_definition.Host, nodeFactoryId, nodeNamespace);
            if (node != null)
            {
                OnContentCreated(node);
            }
            return node;
        }

        /// <summary>
        /// Gets the proper namespace format for the sourcemodel element whose factory id is being passed in.
        /// </summary>
        /// <param name="nodeFactoryId">Node factory id.</param>
        /// <returns>The namespace; this may be empty (an empty string).</returns>
        [Obsolete("Directly reference VirtualInstrumentNamespaceSchema.ParsableNamespaceName. Code should not assume this method knows what namespace the caller needs.")]
        public static string GetNodeNamespace(string nodeFactoryId)
        {
            // The factory id is ignored, and the result is always the VI namespace.
            return VirtualInstrumentNamespaceSchema.ParsableNamespaceName;
        }
    }

    /// <summary>
    /// Event arguments carrying newly created content.
    /// </summary>
    public class CreateContentEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event arguments.
        /// </summary>
        /// <param name="content">The created content.</param>
        public CreateContentEventArgs(Content content)
        {
            // The content is fixed at construction because the setter is private.
            this.Content = content;
        }

        /// <summary>
        /// Gets the created content.
        /// </summary>
        public Content Content { get; private set; }
    }
}
