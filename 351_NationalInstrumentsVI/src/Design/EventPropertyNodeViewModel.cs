namespace NationalInstruments.VI.Design
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Compiler.SemanticAnalysis;
    using NationalInstruments.Composition;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.Design;
    using NationalInstruments.Dfir;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.VI.SourceModel;

    /// <summary>
    /// Represents the view model for the Event Property Node.
    /// </summary>
    public sealed class EventPropertyNodeViewModel : BasePropertyNodeViewModel
    {
        #region Fields

        /// <summary>
        /// Indicates whether a terminal has been added or removed.
        /// </summary>        
        private bool _terminalCollectionChanged;

        /// <summary>
        /// The list of EventPropertyItems.
        /// </summary>
        private readonly List<EventPropertyItem> _eventPropertyItems = new();

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EventPropertyNodeViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public EventPropertyNodeViewModel(EventPropertyNode element)
            : base(element)
        {
            // The items are built from the stored semantic order, so the order the user saw before
            // comes back on reload.
            _eventPropertyItems.AddRange(element.PropertyPathsInSemanticOrder.Select(path => new EventPropertyItem(new PropertyItem(new[] { path }), this)));
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        protected override IEnumerable<NineGridData> InstanceTypeImageData => Enumerable.Empty<NineGridData>();

        /// <inheritdoc/>
        public override bool CanDelete => false;

        /// <inheritdoc/>
        public override bool Reparentable => false;

        /// <inheritdoc/>
        public override bool AllowConfigureReadWrite => false;

        /// <inheritdoc/>
        public override bool ShowStandardSelectionAdorner => false;

        /// <inheritdoc/>
        public override bool SupportsTerminalConfiguration => false;

        /// <summary>
        /// Gets a value indicating whether this instance can reorder list view terminals.
        /// </summary>
        public bool CanReorderListViewTerminals => true;

        /// <inheritdoc/>
        public override ContextPaletteType PaletteType
        {
            get
            {
                return default(ContextPaletteType);
            }
        }

        /// <inheritdoc/>
        public override bool IsShowInPaletteAvailable
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public override bool IsShowPropertiesAvailable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the model for this <see cref="EventPropertyNodeViewModel"/>.
        /// </summary>
        public EventPropertyNode Model => (EventPropertyNode)Element;
        #endregion

        #region Methods

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IProvideCommandContent))
            {
                // Command content comes from the grandparent event structure, so this node shows
                // that structure's commands. A grandparent of any other type throws an invalid
                // cast.
                return ((EventStructureViewModel)ParentViewModel.ParentViewModel).QueryService<T>();
            }

            return base.QueryService<T>();
        }

        /// <inheritdoc/>  
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == EventPropertyNode.InstanceDataTypePropertySymbol.Name)
            {
                // A new instance type means a new set of properties, so the whole list is built
                // again.
                RefreshEventPropertyItems();
            }

            if (propertyName == VerticalGrowNode.NodeTerminalsPropertyName)
            {
                // A change to the terminals reorders the items to match them again, but does not
                // rebuild them.
                RearrangeEventPropertyItems();
            }

            if (propertyName == nameof(VerticalGrowNode.VerticalChunkCount) ||
                propertyName == nameof(EventPropertyItemTerminal.ConnectedTerminal) ||
                IsEventTerminalPropertyChange(modelElement, propertyName))
            {
                NotifyPropertyChanged(nameof(EventPropertyItems));
            }
        }

        /// <inheritdoc/>
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();
            // The flag groups many terminal adds and removes into a single rearrange once the user
            // edit is finished.
            if (_terminalCollectionChanged)
            {
                RearrangeEventPropertyItems();
                _terminalCollectionChanged = false;
            }
        }

        /// <inheritdoc/>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            if (newComponent is EventPropertyItemTerminal)
            {
                _terminalCollectionChanged = true;
                NeedUserModificationComplete();
            }
        }

        /// <inheritdoc/>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            if (oldComponent is EventPropertyItemTerminal)
            {
                _terminalCollectionChanged = true;
                NeedUserModificationComplete();
            }
        }

        /// <inheritdoc/>
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);
            if (name == nameof(EventPropertyItems))
            {
                // Every event structure ancestor is notified, not just the nearest one.
                for (var current = ParentViewModel; current is not null; current = current.ParentViewModel)
                {
                    if (current is EventStructureViewModel eventStructureViewModel)
                    {
                        eventStructureViewModel.UpdateEventPropertyItems(this);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a collection of event property items.
        /// </summary>
        public IEnumerable<EventPropertyItem> EventPropertyItems => _eventPropertyItems;

        /// <summary>
        /// Gets a value indicating whether allow value reordering. True to allow value reordering; false to not.
        /// </summary>
        public bool AllowValueReordering => EventPropertyItems.HasMoreThan(1);

        /// <summary>
        /// Is property change event for terminal.
        /// </summary>
        /// <param name="modelElement">The changed model element.</param>
        /// <param name="propertyName">The name of the changed property.</param>
        /// <returns>True if the change is to the property of an event property item terminal.</returns>
        private bool IsEventTerminalPropertyChange(Element modelElement, string propertyName)
        {
            return modelElement is EventPropertyItemTerminal && propertyName == nameof(EventPropertyItemTerminal.Property);
        }

        /// <summary>
        /// Yields EventPropertyItems to display in Right Rail's CasesListEditor panel.  
        /// </summary>
        private void RefreshEventPropertyItems()
        {
            _eventPropertyItems.Clear();
            // Only visible properties are kept, and the new order is written back to the model so
            // that it persists.
            _eventPropertyItems.AddRange(Model.Properties.Where(p => p.Options.IsVisible()).Select(p => new EventPropertyItem(p, this)));
            Model.UpdatePropertyPathsInSemanticOrder(EventPropertyItems.Select(item => item.PropertyPath));
            NotifyPropertyChanged(nameof(EventPropertyItems));
        }

        /// <summary>
        /// Arranges items so that the value Terminals in the list matches up with the items.
        /// </summary>
        private void RearrangeEventPropertyItems()
        {
            // The copy is used up from the front as items are matched to terminals.
            var itemsCopy = new List<EventPropertyItem>(EventPropertyItems);
            _eventPropertyItems.Clear();
            foreach (var terminal in Model.PropertyItemTerminalsInSemanticOrder)
            {
                // Preserve invisible items at the beginning of the collection.
                var invisibleItems = itemsCopy.TakeWhile(item => !item.Visible).ToList();
                _eventPropertyItems.AddRange(invisibleItems);
                // The leading invisible items are kept in place ahead of the next visible item
                // that is matched.
                itemsCopy.RemoveRange(0, invisibleItems.Count);
                if (!itemsCopy.Any())
                {
                    // When the items run out, any terminals left over get no item.
                    break;
                }

                // Preserve one item for each terminal in the values in the collection, 
                // starting with the first visible item.
                var propertyPath = terminal.Property.Path.ToString();
                var current = itemsCopy.First();
                // In the usual case the next visible item matches this terminal in order.
                if (propertyPath == current.PropertyPath)
                {
                    // Normal case, one terminal for one visible item; save as is.
                    _eventPropertyItems.Add(current);
                    itemsCopy.RemoveAt(0);
                }
                else
                {
                    // One terminal for multiple visible items (e.g. intermediate Cluster items);
                    // search for remainder.
                    current = itemsCopy.FirstOrDefault(item => item.PropertyPath == propertyPath);
                    // When no item has the terminal's path, the terminal is skipped and its items
                    // stay for the tail.
                    if (current is not null)
                    {
                       _eventPropertyItems.Add(current);
                       itemsCopy.Remove(current);
                    }
                }
            }

            // Preserve remaining visible items that don't have corresponding
            // items in the terminal list.
            _eventPropertyItems.AddRange(itemsCopy);

            // The order is saved to the model so that the constructor rebuilds this same order.
            Model.UpdatePropertyPathsInSemanticOrder(EventPropertyItems.Select(item => item.PropertyPath));
            NotifyPropertyChanged(nameof(EventPropertyItems));
        }

        /// <summary>
        /// Moves item to specified index in collection.
        /// </summary>
        public void MoveItemToIndex(EventPropertyItem item, int index)
        {
            _eventPropertyItems.Remove(item);
            // The index is counted after removal, so it must be between 0 and the new count
            // inclusive, or Insert throws.
            _eventPropertyItems.Insert(index, item);
            Model.OnTerminalsReordered(EnumerableHelper.ToEnumerable(item.Terminal), index);

            // The terminal hotspots are taken in their new order and given to the visible items in
            // turn. For example, with visible items A, B and C and hotspots h1, h2 and h3, A gets
            // h1, B gets h2 and C gets h3.
            var hotspots = Model.PropertyItemTerminalsInSemanticOrder.Select(t => t.Hotspot).ToList();
            foreach (var pair in EnumerableHelper.Zip(EventPropertyItems.Where(i => i.Visible), hotspots))
            {
                pair.Key.Terminal.Hotspot = pair.Value;
            }

            NotifyPropertyChanged(nameof(EventPropertyItems));
        }
        #endregion
    }
}
