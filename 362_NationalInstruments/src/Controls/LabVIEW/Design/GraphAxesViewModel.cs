namespace NationalInstruments.Controls.LabVIEW.Design
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using NationalInstruments;
    using NationalInstruments.Restricted;
    using NationalInstruments.Controls.LabVIEW.Design.Modeling;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Modeling.Proxy;

    /// <summary>
    /// ViewModel used to access and update axis properties via the GraphModel.
    /// </summary>
    public class GraphAxesViewModel : CollectionPropertyViewModel, IWeakEventListener
    {
        private GraphModelElement _graphModel;
        private ListModelElement _axesModel;

        // These are Proeprty Identifiers for our properties in the source model.
        private static readonly PropertyIdentifier _axesPropertyIdentifier = new PropertyIdentifier("Axes");
        /// <summary>
        /// These names must match the property names of the source-model elements they read and
        /// write.
        /// </summary>
        private static PropertyIdentifier _scaleKindPropIdentifier = new PropertyIdentifier("ScaleKind");
        private static PropertyIdentifier _majDivisionPropIdentifier = new PropertyIdentifier("MajorDivisions");
        private static PropertyIdentifier _majGridLinesPropIdentifier = new PropertyIdentifier("MajorGridLines");
        private static PropertyIdentifier _orientationPropIdentifier = new PropertyIdentifier("Orientation");
        private static PropertyIdentifier _adjusterPropIdentifier = new PropertyIdentifier("Adjuster");
        private static PropertyIdentifier _labelPropIdentifier = new PropertyIdentifier("Label");
        private static PropertyIdentifier _locationPropIdentifier = new PropertyIdentifier("Location");
        private static PropertyIdentifier _rangePropIdentifier = new PropertyIdentifier("Range");
        private static PropertyIdentifier _hScalePropIdentifier = new PropertyIdentifier("HorizontalScale");
        private static PropertyIdentifier _vScalePropIdentifier = new PropertyIdentifier("VerticalScale");
        private static PropertyIdentifier _strokePropertyIdentifier = new PropertyIdentifier("Stroke");
        private static PropertyIdentifier _plotsPropIdentifier = new PropertyIdentifier("Plots");

        private AxisViewModelCollection _axesVM;

        // The UI elements.
        private SimpleCommand _addXAxisCommand;
        private SimpleCommand _addYAxisCommand;
        private SimpleCommand _swapCommand;
        private SimpleCommand _deleteCommand;
        /// <summary>
        /// Only the keys are used, as a set of taken labels; the stored value is always true.
        /// </summary>
        private readonly Dictionary<string, bool> _usedNamesHack = new Dictionary<string, bool>();

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphAxesViewModel"/> class.
        /// </summary>
        /// <param name="element">ModelElement for the Graph.</param>
        public GraphAxesViewModel(GraphModelElement element)
            : base(element, _axesPropertyIdentifier)
        {
            _graphModel = element;
            _axesModel = _graphModel.GetReferenceProperty(_axesPropertyIdentifier, true) as ListModelElement;
            foreach (AxisViewModel vm in Collection)
            {
                // Labels of existing view models are recorded here; InitializeUsedNames then adds
                // the labels stored on the model elements.
                _usedNamesHack[vm.Label] = true;
            }

            // Hookup to the model.
            CollectionChangedEventManager.RemoveListener(_axesModel, this);
            CollectionChangedEventManager.AddListener(_axesModel, this);
            PropertyChangedEventManager.AddListener(_graphModel, this, "SelectedAxis");
            // This runs after the listeners are attached; it only fills the dictionary and changes
            // no selection.
            InitializeUsedNames();
        }

        private void InitializeUsedNames()
        {
            string label;
            foreach (XamlElement axis in _axesModel)
            {
                label = (string)axis.GetValueProperty(_labelPropIdentifier);
                _usedNamesHack[label] = true;
            }
        }

        /// <summary>
        /// Creates the view model collection.
        /// Called when the model is attached and we need to create the view model collection to match the model.
        /// Required as an override of this method in a derived view model.
        /// </summary>
        /// <param name="source"> An instance of the origial list model </param>
        /// <returns> Returns the newly created view model collection</returns>
        protected override XamlElementViewModelCollection CreateViewModelCollection(ListModelElement source)
        {
            _axesVM = new AxisViewModelCollection(this, source);
            return _axesVM;
        }

        /// <summary>
        /// Called then the <see cref="ViewModelCollection"/> items have been updated.
        /// Derived classes should be sure to call base.OnCollectionItemsChanged().
        /// Notifies any attached observers that the ViewModelCollection has been modified.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event data.</param>
        protected override void OnCollectionItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionItemsChanged(sender, e);
            // Delete availability depends on the number of axes of each orientation, so it is
            // re-evaluated on every item change.
            if (_deleteCommand != null)
            {
                _deleteCommand.InvalidateCanExecute();
            }
        }

        /// <summary>
        /// Gets the selected item's view model.
        /// </summary>
        /// <returns>The selected item's view model.</returns>
        protected override XamlElementViewModel GetSelectedViewModel()
        {
            if (_graphModel.SelectedAxis == null)
            {
                return null;
            }

            // Returns null when no view model wraps the selected model element.
            return Collection.FirstOrDefault(vm => ReferenceEquals(vm.Model, _graphModel.SelectedAxis));
        }

        /// <summary>
        /// Sets the object that is currently selected for modification.
        /// </summary>
        /// <param name="selectedItem"> The ViewModel to select</param>
        protected override void SetSelectedViewModel(XamlElementViewModel selectedItem)
        {
            if (selectedItem != null)
            {
                 // A null selection leaves the model's selected axis unchanged rather than
                 // clearing it.
                 _graphModel.SelectedAxis = selectedItem.Model;
            }

            // Delete availability depends on the selected axis, so it is re-evaluated on every
            // selection change.
            if (_deleteCommand != null)
            {
                _deleteCommand.InvalidateCanExecute();
            }
        }

        /// <summary>
        /// This is a lookup function to find the View Model for the axis that is associated with this scale (DoubleAxis).
        /// This might be because the scales are less easily related now that Plots can use their own Axes
        /// instead of the fixed HorizontalAxis and VerticalAxis that were Used in VisitedGraph.
        /// </summary>
        /// <param name="scale">This is the DoubleAxis that we need to find the view model for.</param>
        /// <returns>Correct view model.</returns>
        public AxisViewModel GetAxisViewModel(ICartesianAxis scale)
        {
            foreach (AxisViewModel vm in Collection)
            {
                XamlElement model = vm.Model;
                DoubleAxis matchScale = model.ProxiedObject as DoubleAxis;
                // The match is by reference, so a scale that is not a DoubleAxis, or is not in
                // this graph, returns null.
                if (ReferenceEquals(matchScale, scale))
                {
                    return vm;
                }
            }

            return null;
        }

        /// <summary>
        /// This function assigns a unqiue name based on the orientation.
        /// so it will go X1, X2, X3, etc.
        /// Y1, Y2, Y3, etc.
        /// It also checks for uniqueness and has a dictionary of used names
        /// that is populated via a HACK function and when promoting the resource.
        /// </summary>
        /// <param name="newAxis">THe ViewModel of the axis to assign the unique name to.</param>
        public void AssignUniqueName(AxisViewModel newAxis)
        {
            // Vertical axes get the prefix X and horizontal axes get Y. This matches
            // AddXAxisCommand creating a Vertical axis and AddYAxisCommand creating a Horizontal
            // one.
            string prefix = newAxis.Orientation == Orientation.Vertical ? "X" : "Y";
            DoubleAxis scale = newAxis.Model.ProxiedObject as DoubleAxis;
            Graph g = _graphModel.ProxiedObject as Graph;

            // We ignore the scale being assigned, because name lookups always return null.
            IEnumerable<ICartesianAxis> ignore = scale.MakeEnumerable<ICartesianAxis>();
            // Candidate labels are tried in order (prefix 1, prefix 2, and so on) and the first
            // acceptable one is used. A candidate is rejected if it is already in the used-name
            // dictionary, if the graph resolves it through FindName, or if another axis already
            // has it as its label, compared ignoring case. For example, with X1 and X3 taken, X2
            // is chosen.
            newAxis.Model.SetValueProperty(_labelPropIdentifier,
                Enumerable.Range(1, int.MaxValue)
                    .Select(i => prefix + i.ToString(CultureInfo.InvariantCulture))
                    .Where(name => !_usedNamesHack.ContainsKey(name) && g.FindName(name) == null
                        && !g.Axes.Except(ignore).Any(
                            a => CommonExtensions.OrdinalEqual(name, ((DoubleAxis)a).Label as string, true))).First());
            // The chosen label is recorded so it is not handed out again, even if this axis is
            // later renamed.
            _usedNamesHack[newAxis.Label] = true;
        }

        /// <summary>
        /// Processes weak events.
        /// </summary>
        /// <param name="managerType"> The type of manager.</param>
        /// <param name="sender"> who sent it.</param>
        /// <param name="e"> The eventArgs.</param>
        /// <returns> true if handled.</returns>
        public new bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool handled = base.ReceiveWeakEvent(managerType, sender, e);
            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs args = (PropertyChangedEventArgs)e;
                if (args.PropertyName == "SelectedAxis")
                {
                    OnSelectedItemChanged();
                }

                // Every property-changed event from the manager is reported as handled, not only
                // SelectedAxis.
                handled = true;
            }
            else if (managerType == typeof(CollectionChangedEventManager))
            {
                NotifyCollectionChangedEventArgs args = (NotifyCollectionChangedEventArgs)e;
                if (args.Action == NotifyCollectionChangedAction.Remove)
                {
                    // After a removal, selection falls back to the first remaining axis, or to
                    // null when no axes are left.
                    _graphModel.SelectedAxis = _axesModel.Count > 0 ? _axesModel[0] : null;
                }
                else if (args.Action == NotifyCollectionChangedAction.Add)
                {
                    // Only the first added item is selected, even when several are added at once.
                    _graphModel.SelectedAxis = (XamlElement)args.NewItems[0];
                }

                // Every add or remove changes how many axes share an orientation, which decides
                // whether delete is allowed.
                if (_deleteCommand != null)
                {
                    _deleteCommand.InvalidateCanExecute();
                }
                handled = true;
            }

            return handled;
        }

        /// <summary>
        /// Sets the index of the selected axis element in the listElement that represents the axes collection on the model.
        /// Does not require a transaction.
        /// </summary>
        /// <param name="selectedIndex">New selected index to set axis with.</param>
        protected override void SetSelectedIndex(int selectedIndex)
        {
            ListModelElement axesModel = (ListModelElement)_graphModel.GetReferenceProperty(_axesPropertyIdentifier, true);
            // Out-of-range indices, including -1, are ignored and leave the current selection in
            // place.
            if (selectedIndex >= 0 && selectedIndex < axesModel.Count)
            {
                _graphModel.SelectedAxis = axesModel[selectedIndex];
            }
        }

        /// <summary>
        /// Updates the range of the currently selected axis, Begins Transaction.
        /// </summary>
        /// <param name="newRange">The range to update the selected axis with.</param>
        public void ModifySelectedAxisRange(Range<double> newRange)
        {
            // Set the <new axis>.Range
            XamlElement selectedXamlAxis;
            using (IActiveTransaction activeTransaction = _graphModel.TransactionManager.BeginTransaction("Begin transaction for changing axis properties",
                TransactionPurpose.User))
            {
                selectedXamlAxis = _graphModel.SelectedAxis;
                // This assumes an axis is selected; with no selection, SelectedAxis is null.
                selectedXamlAxis.SetValueProperty(_rangePropIdentifier, newRange);
                activeTransaction.Commit();
            }
        }

        /// <summary>
        /// Creates and initializes a new axis with the given orientation.
        /// </summary>
        /// <param name="orientation">The orientation of the new axis.</param>
        /// <returns>A new axis with no parent.</returns>
        private DoubleAxis InitializeNewAxis(Orientation orientation)
        {
            DoubleAxis newAxis = new DoubleAxis();
            newAxis.Orientation = orientation;
            newAxis.MajorDivisions = new RangeLabeledDivisions();
            newAxis.MajorGridLines = new GridLines();
            return newAxis;
        }

        /// <summary>
        /// Gets the command that adds a new X axis and selects it.
        /// </summary>
        public ICommand AddXAxisCommand
        {
            get
            {
                if (_addXAxisCommand == null)
                {
                    _addXAxisCommand = new SimpleCommand(
                        (object param) =>
                        {
                            return true;
                        },
                        (object param) =>
                        {
                            AddNewAxisAndUpdateSelectedAxis(Orientation.Vertical);
                        });
                }

                return _addXAxisCommand;
            }
        }

        /// <summary>
        /// Gets the command that adds a new Y axis and selects it.
        /// </summary>
        public ICommand AddYAxisCommand
        {
            get
            {
                if (_addYAxisCommand == null)
                {
                    _addYAxisCommand = new SimpleCommand(
                        (object param) =>
                        {
                            return true;
                        },
                        (object param) =>
                        {
                            AddNewAxisAndUpdateSelectedAxis(Orientation.Horizontal);
                        });
                }

                return _addYAxisCommand;
            }
        }

        /// <summary>
        /// Gets the command that swaps the location of the selected axis.
        /// </summary>
        public ICommand SwapCommand
        {
            get
            {
                if (_swapCommand == null)
                {
                    _swapCommand = new SimpleCommand(
                        (object param) =>
                        {
                            return true;
                        },
                        (object param) =>
                        {
                            SwapAxisLocation();
                        });
                }

                return _swapCommand;
            }
        }

        /// <summary>
        /// ICommand that when executed will delete the currently selected axis.
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new SimpleCommand(
                        (object param) =>
                        {
                            return CheckForDelete();
                        },
                        (object param) =>
                        {
                            RemoveAxis();
                        });
                }

                return _deleteCommand;
            }
        }

        /// <summary>
        /// Removes the axis at current selected index.
        /// Sets it to drop below current, or to last if last.
        /// Also repoints anything that referenced it to point to another similar axis.
        /// </summary>
        private void RemoveAxis()
        {
            DoubleAxis axisToRemove = SelectedItem.Model.ProxiedObject as DoubleAxis;

            // just in case SetPropertySetCurrentValue causes property changed, remove name from hack
            // before setting reference to ensure tht it won't be found
            _usedNamesHack.Remove(axisToRemove.Label as string);
            Orientation orientation = axisToRemove.Orientation;

            // We need to replace the reference with another axis of the same orientation.
            DoubleAxis axisForReplace = (from XamlElement model in _axesModel
                                         select (DoubleAxis)model.ProxiedObject).First(axis =>
                                             axis.Orientation == orientation && !ReferenceEquals(axis, axisToRemove));

            ListModelElement plotLMEs = _graphModel.GetReferenceProperty(_plotsPropIdentifier, true) as ListModelElement;

            // if we are removing the plot's axis, we need to move the plot to use the fallback axes.
            using (IActiveTransaction activeTransaction1 = _graphModel.TransactionManager.BeginTransaction("Begin transaction for changing plot axis associations",
                    TransactionPurpose.User))
            {
                Graph graph = _graphModel.ProxiedObject as Graph;
                // First throws if no resource holds the axis, so the axis being removed must be
                // registered as a graph resource.
                KeyValuePair<object, object> axisPair = graph.Resources.First(kvp => ReferenceEquals(kvp.Value, axisToRemove));
                string axisOldMarkupName = axisPair.Key as string;

                using (IActiveTransaction activeTransaction = _graphModel.TransactionManager.BeginTransaction("Resettig plot scale associations because axis was removed",
                        TransactionPurpose.User))
                {
                    // Remove the axis from the graph so that it must be added back.
                    _graphModel.RemoveResource(axisOldMarkupName);

                    // Plots reference a Vertical axis through HorizontalScale and a Horizontal
                    // axis through VerticalScale. This pairing must stay consistent with the
                    // prefix choice in AssignUniqueName.
                    PropertyIdentifier axisPropId = orientation == Orientation.Vertical ? _hScalePropIdentifier : _vScalePropIdentifier;

                    // The replacement axis must also be registered as a resource, because plots
                    // are pointed at it by its markup key as a static resource.
                    KeyValuePair<object, object> axisForRelpaceKVP = graph.Resources.First(kvp => ReferenceEquals(kvp.Value, axisForReplace));
                    string axisNewMarkupName = axisForRelpaceKVP.Key as string;

                    foreach (XamlElement plot in plotLMEs)
                    {
                        object plotObject = plot.ProxiedObject;
                        ICartesianAxis scale = plot.GetReferenceProperty(axisPropId, true).ProxiedObject as ICartesianAxis;
                        // Only plots bound to the removed axis are changed; plots on other axes
                        // keep their references.
                        if (ReferenceEquals(scale, axisToRemove))
                        {
                            // Actually set the properties to use the new axis instead of a reference.
                            plot.SetPropertyAsStaticResource(axisPropId, axisNewMarkupName, true);
                        }
                    }

                    activeTransaction.Commit();
                }

                // The repointing, the removal and the selection change are nested in one outer
                // transaction, so they undo as a single step.
                using (IActiveTransaction removeTransaction = _graphModel.TransactionManager.BeginTransaction("Removing axis",
                    TransactionPurpose.User))
                {
                    // Actually remove the selected axis.
                    int index = 0;
                    // Selection moves to a neighbour before removal: the previous item if the last
                    // one is selected, otherwise the next. For example, with three axes, index 2
                    // moves to 1 and index 0 moves to 1.
                    if (SelectedIndex == Collection.Count - 1)
                    {
                        // Can't call Selected item on the one that is dissapearing.
                        index = SelectedIndex - 1;
                    }
                    else
                    {
                        index = SelectedIndex + 1;
                    }

                    // The item is captured before SelectedIndex changes, because SelectedItem
                    // refers to the new selection afterwards.
                    XamlElementViewModel selected = SelectedItem;
                    SelectedIndex = index;
                    Collection.Remove(selected);
                    removeTransaction.Commit();
                }

                activeTransaction1.Commit();
            }

            _deleteCommand.InvalidateCanExecute();
        }

        /// <summary>
        /// This is the CanExecute for the Command to delete the selected axis.
        /// </summary>
        /// <returns>Whether command can execute.</returns>
        private bool CheckForDelete()
        {
            // Without a selection there is nothing to delete.
            if (SelectedItem == null)
            {
                return false;
            }

            // We can't remove this axis unless there is more than one like it.
            DoubleAxis theAxis = SelectedItem.Model.ProxiedObject as DoubleAxis;
            int repeatCount = 0;
            foreach (XamlElement model in _axesModel)
            {
                if ((Orientation)model.GetValueProperty(_orientationPropIdentifier) == theAxis.Orientation)
                {
                    repeatCount++;
                }
            }

            // At least two axes of the selected orientation must exist, so every orientation
            // always keeps one axis that plots can fall back to.
            if (repeatCount <= 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This wires up a new axis, then adds it with unqiue name.
        /// </summary>
        /// <param name="orientation">The orientation of the new axis.</param>
        private void AddNewAxisAndUpdateSelectedAxis(Orientation orientation)
        {
            // All steps of adding an axis sit in one outer transaction, so undo removes the axis,
            // its resource and its label together.
            using (IActiveTransaction activeTransaction = _graphModel.TransactionManager.BeginTransaction("Changing axis properties",
                    TransactionPurpose.User))
            {
                DoubleAxis newAxis = InitializeNewAxis(orientation);

                XamlElementFactory factory = _graphModel.Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
                XamlElement axisModel = factory.FromType(typeof(DoubleAxis), new object[0]);
                XamlElement divModel = factory.FromType(typeof(RangeLabeledDivisions), new object[0]);
                axisModel.SetValueProperty(_majDivisionPropIdentifier, divModel);
                XamlElement gridModel = factory.FromType(typeof(GridLines), new object[0]);
                axisModel.SetValueProperty(_majGridLinesPropIdentifier, gridModel);
                axisModel.SetValueProperty(_orientationPropIdentifier, newAxis.Orientation);
                axisModel.SetValueProperty(_locationPropIdentifier, newAxis.Location);
                axisModel.SetValueProperty(_labelPropIdentifier, newAxis.Label);
                axisModel.SetValueProperty(_scaleKindPropIdentifier, newAxis.ScaleKind);

                // The axis is selected before it is added; the collection-add handler then selects
                // the newly added element again.
                _graphModel.SelectedAxis = axisModel;

                // Add the new axis to the resource dictionary and then to the graph.
                string guid = Guid.NewGuid().ToString();

                using (IActiveTransaction activeTransactionInner = _graphModel.TransactionManager.BeginTransaction("Adding axis to resources",
                        TransactionPurpose.User))
                {
                    _graphModel.AddResource(guid, axisModel);
                    StaticResourceModelElement resourceModel = factory.CreateStaticResourceModel(guid);
                    ListModelElement axesModel = _graphModel.GetReferenceProperty(_axesPropertyIdentifier, true) as ListModelElement;
                    // The axes list holds a static-resource reference to the key, not the axis
                    // element itself.
                    axesModel.Add(resourceModel);
                    activeTransactionInner.Commit();
                }

                // Naming is done after the add, in its own nested transaction, so the view model
                // already exists when AssignUniqueName reads it.
                using (IActiveTransaction activeTransaction1 = _graphModel.TransactionManager.BeginTransaction("Giving axis unique name",
                    TransactionPurpose.User))
                {
                    // Assign the new axis a unique label.
                    AssignUniqueName(Collection[Collection.Count - 1] as AxisViewModel);
                    activeTransaction1.Commit();
                }

                activeTransaction.Commit();
            }

            if (_deleteCommand != null)
            {
                _deleteCommand.InvalidateCanExecute();
            }
        }

        /// <summary>
        /// This will switch the Axis from top/left and bottom/right, etc.
        /// </summary>
        private void SwapAxisLocation()
        {
            DoubleAxis localAxis = _graphModel.SelectedAxis.ProxiedObject as DoubleAxis;
            using (IActiveTransaction activeTransaction = _graphModel.TransactionManager.BeginTransaction("Begin transaction for changing axis location",
                TransactionPurpose.User))
            {
                // Any location other than BottomOrRight is set to BottomOrRight, so the command
                // toggles between the two sides.
                if (localAxis.Location == RelativeLocation.BottomOrRight)
                {
                    _graphModel.SelectedAxis.SetValueProperty(_locationPropIdentifier, RelativeLocation.TopOrLeft);
                }
                else
                {
                    _graphModel.SelectedAxis.SetValueProperty(_locationPropIdentifier, RelativeLocation.BottomOrRight);
                }

                activeTransaction.Commit();
            }
        }
    }
}
