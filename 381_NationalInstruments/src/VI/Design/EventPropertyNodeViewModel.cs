using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DataManagement;
using NationalInstruments.Dfir;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Tools;
using NationalInstruments.VI.SourceModel;
using LocalizedStrings = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings;
using NationalInstruments.MocCommon.SourceModel;
using System.Collections;
using NationalInstruments.ContextualHelp;
using NationalInstruments.SourceModel.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class provides the presentation code for the <see cref="NationalInstruments.VI.SourceModel.EventPropertyNode"/>.
    /// </summary>
    public sealed class EventPropertyNodeViewModel : BasePropertyNodeViewModel
    {
        private bool _terminalCollectionChanged;
        private readonly List<EventPropertyItem> _eventPropertyItems = new List<EventPropertyItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="EventPropertyNodeViewModel"/> class.
        /// </summary>
        /// <param name="element">The element to wrap.</param>
        public EventPropertyNodeViewModel(EventPropertyNode element)
            : base(element)
        {
            // Restores the item order saved in the model, one item per stored property path.
            _eventPropertyItems.AddRange(element.PropertyPathsInSemanticOrder.Select(path =>
                new EventPropertyItem(new PropertyItem(new[] { path }), this)));
        }

        private EventPropertyItem CreateEventPropertyItem(PropertyItem p)
        {
            return new EventPropertyItem(p, this);
        }

        #region Overrides

        /// <inheritdoc />
        protected override IEnumerable<NineGridData> InstanceTypeImageData => Enumerable.Empty<NineGridData>();

        /// <inheritdoc />
        public override bool CanDelete => false;

        /// <inheritdoc />
        public override bool Reparentable => false;

        /// <inheritdoc />
        public override bool AllowConfigureReadWrite => false;

        /// <inheritdoc />
        public override bool ShowStandardSelectionAdorner => false;

        /// <inheritdoc />
        public override bool SupportsTerminalConfiguration => false;

        /// <summary>
        /// Determines if the terminals are able to be reordered in this ListView.
        /// </summary>
        public bool CanReorderListViewTerminals => true;

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IProvideCommandContent))
            {
                // Command content is supplied by the enclosing event structure, so this expects
                // the grandparent view model to be an EventStructureViewModel.
                return ((EventStructureViewModel)ParentViewModel.ParentViewModel).QueryService<T>();
            }
            return base.QueryService<T>();
        }
        #endregion Overrides

        #region Model Properties

        /// <summary>
        /// Gets the height of the data ListView region.
        /// </summary>
        public float ListViewFooterHeight => Model.ListViewFooterHeight;

        /// <summary>
        /// Gets the underlying model.
        /// </summary>
        public EventPropertyNode Model => (EventPropertyNode)Element;

        /// <summary>
        /// Notifies when a property has changed on the underlying model.
        /// </summary>
        /// <param name="modelElement">The model element that raised the notification.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">The transaction on which the action took place.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == "InstanceDataType")
            {
                // A new instance type changes which properties exist, so the item list is rebuilt
                // from scratch.
                RefreshEventPropertyItems();
            }

            if (propertyName == nameof(Terminals))
            {
                RearrangeEventPropertyItems();
            }

            // These changes alter visibility, connection or binding of items without changing the
            // list, so only listeners are told.
            if (propertyName == "VerticalChunkCount"
                || propertyName == nameof(PropertyItemTerminal.ConnectedTerminal)
                || IsEventTerminalPropertyChange(modelElement, propertyName))
            {
                NotifyPropertyChanged(nameof(EventPropertyItems));
            }
        }

        #endregion Model Properties

        #region Sealed Overrides
        /// <summary>
        /// Re-arrange EventProperty terminals when the terminal collection changes.
        /// </summary>
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();

            // Terminal adds and removes are batched and the items are rearranged once, after the
            // user modification finishes.
            if (_terminalCollectionChanged)
            {
                RearrangeEventPropertyItems();
                _terminalCollectionChanged = false;
            }
        }

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            if (newComponent is EventPropertyItemTerminal)
            {
                _terminalCollectionChanged = true;
                NeedUserModificationComplete();
            }
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            if (oldComponent is EventPropertyItemTerminal)
            {
                _terminalCollectionChanged = true;
                NeedUserModificationComplete();
            }
        }
        #endregion

        /// <inheritdoc />
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);

            // Every EventStructureViewModel up the parent chain is told, not only the nearest one.
            if (name == nameof(EventPropertyItems))
            {
                IViewModel viewModel = ParentViewModel;

                while (viewModel != null)
                {
                    if (viewModel is EventStructureViewModel eventStructureViewModel)
                    {
                        eventStructureViewModel.UpdateEventPropertyItems(this);
                    }

                    viewModel = viewModel.ParentViewModel;
                }
            }
        }
        
        #region View Model Properties
        
        /// <summary>
        /// Gets a collection of all event property items inside the node where each item is bound to a
        /// <see cref="PropertyItem"/> and its <see cref="Terminal"/>.
        /// </summary>
        public IEnumerable<EventPropertyItem> EventPropertyItems => _eventPropertyItems;

        /// <summary>
        /// Gets a value indicating whether the data item type can be reordered or not.
        /// </summary>
        public bool AllowValueReordering => _eventPropertyItems.HasMoreThan(1);

        #endregion

        private bool IsEventTerminalPropertyChange(Element modelElement, string propertyName)
        {
            return modelElement is EventPropertyItemTerminal && propertyName == nameof(EventPropertyItemTerminal.Property);
        }

        private void RefreshEventPropertyItems()
        {
            // Only visible properties are listed; the new order is written back to the model
            // before listeners are notified.
            _eventPropertyItems.Clear();
            _eventPropertyItems.AddRange(
                PropertyNodeSemanticAnalysis.GetProperties(Model.Instance)
                    .Where(p => p.Options.IsVisible())
                    .Select(CreateEventPropertyItem));

            Model.UpdatePropertyPathsInSemanticOrder(EventPropertyItems.Select(item => item.PropertyPath));
            NotifyPropertyChanged(nameof(EventPropertyItems));
        }

        /// <summary>
        /// Reorders items to follow the terminals' semantic order while keeping hidden items where
        /// they sit relative to visible ones.
        /// </summary>
        private void RearrangeEventPropertyItems()
        {
            var newItemsList = new List<EventPropertyItem>(EventPropertyItems);

            _eventPropertyItems.Clear();
            foreach (PropertyItemTerminal terminal in Model.PropertyItemTerminalsInSemanticOrder)
            {
                // Hidden items before the next visible one are carried over unchanged, so they
                // stay where they were.
                var prefixList =
                    newItemsList
                        .TakeWhile(item => !item.Visible)
                        .ToList();
                _eventPropertyItems.AddRange(prefixList);
                newItemsList.RemoveRange(0, prefixList.Count);

                if (!newItemsList.Any())
                {
                    break;
                }

                var terminalItemPath = terminal.Property.Path.ToString();

                var foundItem = newItemsList.First();

                // Fast path when the next remaining item already matches this terminal.
                if (terminalItemPath == foundItem.PropertyPath)
                {
                    _eventPropertyItems.Add(foundItem);
                    newItemsList.RemoveAt(0);
                    continue;
                }

                // A terminal with no matching item is skipped; leftover items are appended
                // afterwards.
                foundItem = newItemsList.FirstOrDefault(item => item.PropertyPath == terminalItemPath);
                if (foundItem != null)
                {
                    _eventPropertyItems.Add(foundItem);
                    newItemsList.Remove(foundItem);
                }
            }

            _eventPropertyItems.AddRange(newItemsList);

            // The model's stored path order is kept equal to the item list order.
            Model.UpdatePropertyPathsInSemanticOrder(EventPropertyItems.Select(item => item.PropertyPath));
            NotifyPropertyChanged(nameof(EventPropertyItems));
        }

        /// <summary>
        /// Moves an item to its new index.
        /// </summary>
        /// <param name="item">The item to move.</param>
        /// <param name="index">The new index.</param>
        public void MoveItemToIndex(EventPropertyItem item, int index)
        {
            _eventPropertyItems.Remove(item);
            _eventPropertyItems.Insert(index, item);

            // The visible items take over the existing terminal hotspots in order, e.g. moving
            // item 3 to 0 gives it the first slot's position.
            var positions =
                Model.PropertyItemTerminalsInSemanticOrder
                     .Select(t => t.Hotspot)
                     .ToList();

            // use zip to set the position of the items in the visible list AND their new location
            // reordering hidden items doesn't matter yet, their positions will be fixed below
            foreach (var tuple in
                EventPropertyItems.Where(i => i.Visible)
                                  .Zip(positions))
            {
                tuple.Key.Terminal.Hotspot = tuple.Value;
            }

            // Identifiers are renumbered after hotspots move, before the new path order is saved.
            Model.FixTerminalIdentifiersAfterReorder();
            Model.UpdatePropertyPathsInSemanticOrder(EventPropertyItems.Select(i => i.PropertyPath));
            NotifyPropertyChanged(nameof(EventPropertyItems));
        }
    }
}
