using NationalInstruments.Layout;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// This element represents a data accessor, which accesses the local variable
    /// and control values.
    /// </summary>
    /// <seealso cref="NationalInstruments.SourceModel.Modeling.Node"/>
    public class DataAccessor : Node, IMergeSource
    {
        /// <summary>
        /// Direction and geometry of this terminal are mirrored by the node; a change to the
        /// terminal's Direction raises this node's Direction change and re-places the hotspot.
        /// </summary>
        private NodeTerminal _terminal;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataAccessor"/> class.
        /// </summary>
        public DataAccessor()
        {
            Width = 100;
            Height = 14;
            // Starts as a Double output; the data type is replaced from the data item whenever one
            // is linked.
            _terminal = new NodeTerminal(Direction.Output, BuiltinDataType.Double, "Value", string.Empty, new System.Windows.Rect(0, 0, 14, 14), new System.Windows.Point(0, 0.5));
            Terminals.Add(_terminal);
            _terminal.PropertyChanged += TerminalPropertyChanged;
            // Lets the node react when an ancestor is deleted, so the data item link can be
            // released through OnAncestorDeleting.
            RequiresAncestorDeleting = true;
        }

        private string _dataItemName = string.Empty;

        /// <summary>
        /// Gets or sets the string name of the <see cref="DataItem"/> that this element points to.
        /// </summary>
        public string DataItemName
        {
            get
            {
                // Falls back to the cached name while no data item is resolved, as before first
                // attach or during paste.
                return DataItem != null ? QualifiedName.ToStringOrDefault(DataItem.Name) : CachedDataItemName;
            }
            set
            {
                // Null or empty names are ignored, so the cached name is never cleared through
                // this setter.
                if (!string.IsNullOrEmpty(value))
                {
                    if (DataItem != null)
                    {
                        // With a data item linked, setting this renames the shared item, which
                        // every accessor of that item sees.
                        DataItem.Name = new QualifiedName(value);
                    }
                    else
                    {
                        CachedDataItemName = value;
                    }
                }
            }
        }

        private string CachedDataItemName
        {
            get
            {
                return _dataItemName;
            }

            set
            {
                if (_dataItemName != value)
                {
                    string oldValue = _dataItemName;
                    _dataItemName = value;
                    // Enlisted with the transaction so undo restores the previous cached name.
                    TransactionRecruiter.EnlistPropertyItem(this, "DataItemName", oldValue, _dataItemName, (s, _) => { _dataItemName = s; });
                }
            }
        }

        private DataItem _dataItem;

        /// <summary>
        /// Gets or sets the <seealso cref="DataItem"/> that this element points to.
        /// </summary>
        public DataItem DataItem
        {
            get
            {
                return _dataItem;
            }

            set
            {
                if (value != _dataItem)
                {
                    var oldDataItem = _dataItem;
                    _dataItem = value;
                    // Enlisted before relinking so undo restores the field; the undo callback only
                    // resets the field and does not relink.
                    TransactionRecruiter.EnlistPropertyItem(this, "DataItem", oldDataItem, _dataItem, (d, _) => { _dataItem = d; });

                    // Links are kept in the data item only while attached; unattached nodes link
                    // in OnFirstAttach instead.
                    if (State == ContentState.Attached)
                    {
                        if (oldDataItem != null)
                        {
                            oldDataItem.RemoveLinkedDataAccessor(this);
                        }

                        if (_dataItem != null)
                        {
                            _dataItem.AddLinkedDataAccessor(this);
                        }
                    }

                    // Refreshes the cached name and terminal type from the new item; a null item
                    // leaves both unchanged.
                    UpdateFromDataItem();
                }
            }
        }

        /// <summary>
        /// Gets the terminal for this element.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Makes sense to me")]
        public NodeTerminal Terminal
        {
            get { return _terminal; }
        }

        /// <summary>
        /// Gets the direction of the accessor.
        /// </summary>
        /// <value>The direction.</value>
        public Direction Direction
        {
            get
            {
                return _terminal.Direction;
            }

            set
            {
                _terminal.Direction = value;
                // The terminal's PropertyChanged handler also calls this when Direction actually
                // changes.
                UpdateTerminalGeometry();
            }
        }

        /// <summary>
        /// Accepts an element visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                // The visitor picks whether base traversal runs before or after the visit; any
                // other setting skips base traversal.
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.BeforeSelf)
                {
                    base.AcceptVisitor(visitor);
                }

                vivisitor.VisitDataAccessor(this);

                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.AfterSelf)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Creates a DataAccessor node on the diagram from a terminal contained in the diagram.
        /// </summary>
        /// <param name="sourceTerminal">The Terminal that determines the parameters of the DataAccessor.</param>
        /// <param name="createReadDataAccessor">if set to <c>true</c> creates a readable data accessor.</param>
        /// <returns>A <see cref="DataAccessor"/> that is a proper output or input, depending on parameters.</returns>
        public static DataAccessor CreateFromTerminal(WireableTerminal sourceTerminal, bool createReadDataAccessor)
        {
            return CreateFromTerminalOverrideParts(sourceTerminal, createReadDataAccessor, sourceTerminal.Name, sourceTerminal.DataType);
        }

        /// <summary>
        /// Creates a DataAccessor node on the diagram from a terminal contained in the diagram, overriding its name and data type.
        /// </summary>
        /// <param name="sourceTerminal">The Terminal that determines the parameters of the DataAccessor.</param>
        /// <param name="createReadDataAccessor">if set to <c>true</c> creates a readable data accessor.</param>
        /// <param name="name">The name to use for the created data item.</param>
        /// <param name="overrideType">The data type to use for the created data item.</param>
        /// <returns>A <see cref="DataAccessor"/> that is a proper output or input, depending on parameters.</returns>
        public static DataAccessor CreateFromTerminalOverrideParts(WireableTerminal sourceTerminal, bool createReadDataAccessor, string name, IDataType overrideType)
        {
            var virtualInstrument = VirtualInstrument.GetVirtualInstrument(sourceTerminal);
            if (virtualInstrument == null)
            {
                throw new InvalidOperationException("Cannot create data accessor from terminal not in a vi.");
            }

            // An empty name taken from an accessor's terminal falls back to that accessor's data
            // item name.
            if (string.IsNullOrEmpty(name) && sourceTerminal.Parent is DataAccessor)
            {
                var accessor = (DataAccessor)sourceTerminal.Parent;
                name = accessor.DataItemName;
            }

            return Create(virtualInstrument, sourceTerminal.Diagram, name, overrideType, createReadDataAccessor, sourceTerminal.DefaultValue, sourceTerminal.CurrentValue);
        }

        /// <summary>
        /// Creates a data item and accessor that access it.
        /// </summary>
        /// <param name="vi">The vi that contains the data item.</param>
        /// <param name="diagram">The diagram that contains the element.</param>
        /// <param name="name">The name of the data item.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="isInput">if set to <c>true</c> is an input.</param>
        /// <param name="defaultValue">The default value to set on the data item.</param>
        /// <param name="currentValue">The current value to set on the data item.</param>
        /// <returns>The created data accessor.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "It's fine.")]
        public static DataAccessor Create(VirtualInstrument vi, Diagram diagram, string name, IDataType dataType, bool isInput, object defaultValue, object currentValue)
        {
            var dataItem = DataItem.Create(vi, name, dataType, isInput, defaultValue, currentValue);

            var dataAccessor = new DataAccessor();
            // An input item gets an In accessor, otherwise Out.
            dataAccessor.Direction = isInput ? Direction.Input : Direction.Output;
            // Set before adding to the diagram, so the link to the item is made in OnFirstAttach
            // rather than in the setter.
            dataAccessor.DataItem = dataItem;

            diagram.Children.Add(dataAccessor);

            return dataAccessor;
        }

        /// <summary>
        /// Duplicates a data accessor.
        /// </summary>
        /// <returns>The duplicated data accessor.</returns>
        public DataAccessor DuplicateDataAccessor()
        {
            var dataAccessor = new DataAccessor();
            dataAccessor.Direction = Direction;
            // The copy shares the same data item instead of creating a new one.
            dataAccessor.DataItem = DataItem;
            dataAccessor.Left = Left;
            dataAccessor.Top = Top;

            // Added before placement because FindOpenSpace works on the accessor's Diagram, which
            // needs a parent.
            Parent.Children.Add(dataAccessor);

            var locationFlags = RelativeLocation.Above | RelativeLocation.Below;
            // An In accessor searches to the left, an Out accessor to the right, plus above and
            // below.
            if (dataAccessor.Terminals.First().Direction == Direction.Input)
            {
                locationFlags |= RelativeLocation.Left;
            }
            else
            {
                locationFlags |= RelativeLocation.Right;
            }

            var location = dataAccessor.Diagram.FindOpenSpace(dataAccessor, locationFlags);
            dataAccessor.Left = location.X;
            dataAccessor.Top = location.Y;

            return dataAccessor;
        }

        internal void UpdateFromDataItem()
        {
            if (DataItem != null)
            {
                CachedDataItemName = QualifiedName.ToStringOrDefault(DataItem.Name);
                _terminal.DataType = DataItem.DataType;
            }
        }

        /// <summary>
        /// updates the geometry of the DataAccessor terminal
        /// </summary>
        public void UpdateTerminalGeometry()
        {
            // Puts the hotspot on the left edge (0) for Out and on the right edge (1) for In.
            Terminal.RelativeHotspotX = Terminal.Direction == Direction.Output ? 0 : 1;
        }

        /// <summary>
        /// Called when first attached.
        /// </summary>
        /// <param name="oldState">The state that the contents are assuming.</param>
        protected override void OnFirstAttach(ContentState oldState)
        {
            base.OnFirstAttach(oldState);

            if (this.DataItem == null)
            {
                // Resolves the item by the cached name when the node was created or loaded without
                // an object reference.
                this.DataItem = this.GetDataItem(CachedDataItemName);
            }

            if (this.DataItem != null)
            {
                // Made here because the DataItem setter links only when already attached.
                this.DataItem.AddLinkedDataAccessor(this);
            }
        }

        /// <summary>
        /// Raises the <see cref="OnDeleting()"/> event and removes the reference to this data accessor from the resolved data item.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();
            SharedDeleting();
        }

        /// <summary>
        /// Raises the <see cref="Element.AncestorDeleting"/> event.
        /// </summary>
        /// <param name="ancestor">The element deleting.</param>
        protected override void OnAncestorDeleting(Element ancestor)
        {
            base.OnAncestorDeleting(ancestor);

            // Only deletes of an ancestor inside this root diagram release the link.
            if (Diagram.RootDiagram.IsAncestorOf(ancestor))
            {
                SharedDeleting();
            }
        }

        private void SharedDeleting()
        {
            if (this.DataItem != null)
            {
                this.DataItem.RemoveLinkedDataAccessor(this);

                // The data item is removed with its last accessor unless it is self-sustaining.
                if (!this.DataItem.DataAccessors.Any() && !this.DataItem.IsSelfSustaining)
                {
                    // We want to be very careful to delete the binding controls at the right time
                    var controls = (from b in this.DataItem.DPBindings()
                                    where b.IsDefaultProperty
                                    select b.Control).ToArray();

                    // Binding controls are collected before the item is deleted, since afterwards
                    // its bindings may no longer be listed.
                    this.DataItem.Delete();

                    // Only controls bound through their default property are deleted; other bound
                    // controls stay.
                    controls.ForEach(c => c.Delete());
                }
            }
        }

        /// <summary>
        /// Checks the model integrity.
        /// </summary>
        /// <param name="context">The context to check model information in.</param>
        /// <returns>
        /// True if no errors were discovered; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "DataItem", Justification = "TODO")]
        public override bool CheckModel(ValidationContext context)
        {
            // Checked only on a complete validation of a node under a root diagram.
            if (context.State == ValidationState.Complete && this.Diagram != null && this.Diagram.RootDiagram != null)
            {
                context.Assert(!string.IsNullOrEmpty(CachedDataItemName), "Must have cache of data item name");
                context.Assert(!(this.GetParentScope() == null), "data accessor must be under a qualified scope to resolve its DataItem");

                var dataItems = from p
                                in this.GetParentScope().Resolve(new QualifiedName(CachedDataItemName))
                                where p is DataItem
                                select (DataItem)p;

                // Zero or several matches for the cached name both fail.
                context.Assert(dataItems.Count() == 1, "name must resolve to a single DataItem");
            }

            return base.CheckModel(context);
        }

        /// <summary>
        /// Ensures that the view information is consistent.
        /// </summary>
        public override void EnsureView()
        {
            base.EnsureView();

            WireableTerminal terminal = Terminal;
            terminal.Left = 0;
            terminal.Top = 0;
            // The terminal covers the whole node, 100 by 14 when just created.
            terminal.Width = Width;
            terminal.Height = Height;
        }

        /// <summary>
        /// Returns the value to be stored in the data item.
        /// </summary>
        /// <param name="terminal">The terminal to get current value information from, must be a child of this data accessor.</param>
        /// <returns>The current value.</returns>
        public override object GetCurrentValueForTerminal(WireableTerminal terminal)
        {
            // Throws when no data item is linked.
            return _dataItem.CurrentValue;
        }

        /// <summary>
        /// Returns the value to be stored in the data item.
        /// </summary>
        /// <param name="terminal">The terminal to get default value information from, must be a child of this data accessor.</param>
        /// <returns>The default value.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Throws when no data item is linked.
            return _dataItem.DefaultValue;
        }

        private void TerminalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Throws if the event has a null property name.
            if (e.PropertyName.Equals("Direction"))
            {
                UpdateTerminalGeometry();
                OnPropertyChanged("Direction");
            }
        }

        /// <summary>
        /// Gets the elements to add to selection in the labeling step.
        /// </summary>
        /// <value>The items to add to selection.</value>
        public IEnumerable<Element> ItemsToAddToSelection
        {
            get { return Enumerable.Empty<Element>(); }
        }

        /// <summary>
        /// Gets the elements to add to builder.
        /// </summary>
        /// <value>The items to add to builder.</value>
        public IEnumerable<Element> ItemsToAddToBuilder
        {
            // Lists the linked data item so a merge carries it with the accessor.
            get { return new List<Element> { DataItem }; }
        }

        /// <summary>
        /// Gets the parented fused parameter collection.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void AddFusedParameters(MergeScriptBuilder builder)
        {
        }

        /// <summary>
        /// Processes the item.
        /// </summary>
        /// <param name="resolver">The resolver.</param>
        /// <param name="target">The target.</param>
        public void ProcessItem(MergeScriptResolver resolver, IMergeTarget target)
        {
            // If we have a data item, this is a link to a data item, for which ProcessModification will already
            // have handled renaming the accessors.
            if (DataItem != null)
            {
                return;
            }

            // Taken before any relinking so every accessor sharing the old name can be found.
            string originalName = this.DataItemName;
            // Throws if several parsed data items share the name.
            var dataItem = resolver.ParsedItems.SingleOrDefault(item => item.Element is DataItem && ((DataItem)item.Element).Name.ToString() == originalName);
            if (dataItem == null)
            {
                // This is expected for data accessors born outside the paste area, because ImportNamedElement
                //  did not get called on them then either.
                return;
            }

            var virtualInstrument = VirtualInstrument.GetVirtualInstrument(target as Element);
            var parsedDataItem = (DataItem)dataItem.Element;

            if (SelectionTool.TryGetSerializationReason(resolver.Script.MergeData, out SerializationReason _))
            {
                // When merge data has a serialization reason, the pasted item loses its parameter
                // slot: no direction and index -1.
                parsedDataItem.CallDirection = ParameterCallDirection.None;
                parsedDataItem.CallIndex = -1;
            }

            // The new name must be unique in both the VI and its front panel.
            var newName = resolver.GetUniqueName(parsedDataItem.Name.ToString(),
                new List<IQualifiedScope> { virtualInstrument, virtualInstrument.FrontPanel });
            parsedDataItem.Name = new QualifiedName(newName);
            this.DataItem = parsedDataItem;

            // Relinks every pasted accessor that used the old name, not just this one, so they all
            // share the renamed item.
            var accessors = resolver.ParsedItems.SelectMany(e => e.Element.GetSelfAndDescendantsBreadthFirst().OfType<DataAccessor>().Where(d => d.DataItemName == originalName));
            foreach (var accessor in accessors)
            {
                accessor.DataItem = parsedDataItem;
            }
        }

        /// <summary>
        /// Determines if the type is supported by DataAccessors.
        /// </summary>
        /// <param name="dataType">The data type.</param>
        /// <returns>True if supported; otherwise false.</returns>
        public static bool SupportsType(IDataType dataType)
        {
            // Only arrays of Void are rejected; every non-array type is accepted.
            return !dataType.IsArray || dataType.GetElementType() != NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Void;
        }
    }
}
