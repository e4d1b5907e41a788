namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for ArrayToCluster
    /// </summary>
    public class ArrayToClusterViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>
        /// Command Reference for the NumberOfClusterElements Context Menu action
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx NumberOfClusterElementsCommand;

        /// <summary>
        /// Gets or sets the number of cluster elements
        /// </summary>
        public System.Nullable<uint> NumberOfClusterElements
        {
            // Reads the count from the model through GetProperty; the cast keeps it nullable for
            // bindings.
            get => (System.Nullable<uint>)GetProperty<NationalInstruments.VI.SourceModel.ArrayToCluster>(model => model.NumberOfClusterElements);
            set {
                // Each set is one user-committed undoable step; value must hold a value, since
                // Value is read.
                using (var transaction = TransactionManager.BeginTransaction("Update NumberOfClusterElements", NationalInstruments.SourceModel.TransactionPurpose.UserCommitted))
                {
                    Execute<NationalInstruments.VI.SourceModel.ArrayToCluster>(model => model.NumberOfClusterElements = value.Value);
                    // Without the commit, disposing the transaction does not keep the change.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Constructor for ArrayToClusterViewModel
        /// </summary>
        /// <param name="model">model instance</param>
        public ArrayToClusterViewModel(NationalInstruments.VI.SourceModel.ArrayToCluster model)
            : base(model)
        {
        }

        /// <summary>
        /// Generate render data for the viewmodel
        /// </summary>
        public override System.Collections.Generic.IEnumerable<NationalInstruments.Core.RenderData> RenderData
        {
            get
            {
                // The short rectangle is yielded first so the node glyph draws on top of it.
                yield return NationalInstruments.Design.StockAssets.GetPrimitiveShortRectangle(this);
                yield return new NationalInstruments.Design.ViewModelImageData(this) { ImageUri = new NationalInstruments.SourceModel.ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/Nodes/ArrayToCluster") };
            }
        }

        /// <summary>
        /// This function is invoked when the model data changes. It can modify the model
        /// element as part of the transaction in which the change occurs.
        /// </summary>
        /// <param name="modelElement">The element whose property changed.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">The transaction item that caused the change.</param>
        /// <remarks>The host is inside an undoable transaction when this function is called.
        /// All changes to the model including execution of commands on it should be done
        ///  inside the transaction.
        /// </remarks>
        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, NationalInstruments.SourceModel.TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // The model and view model properties share the name, so the change is forwarded as
            // is.
            if (propertyName == "NumberOfClusterElements")
            {
                NotifyPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Populates the commands to put in the menu.
        /// </summary>
        /// <remarks>
        /// Instead of using the standard CreateCommand/CreateCommandContent methods, use the AddCommand,
        /// AddGroup and RemoveCommand functions on context. Derived classes should never call this base function.
        /// </remarks>
        /// <param name="context">The context for adding commands.</param>
        public override void CreateCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            // The base content is added before the configuration pane group.
            base.CreateCommandContent(context);

            using (NationalInstruments.Design.ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
            {
                using (context.AddGroup(NationalInstruments.Design.ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The numeric box is limited to UInt32 values from 1 to 256.
                    context.Add(NumberOfClusterElementsCommand, new NationalInstruments.Design.NumericTextBoxFactory(NationalInstruments.DataTypes.SolvaNia.UInt32, new NationalInstruments.Controls.Range<uint>(1, 256)));
                }
            }
        }

        /// <summary>
        /// Gets whether the number of cluster elements can be set, and fills the parameter with the current value
        /// </summary>
        private static bool CanSetNumberOfClusterElements(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            // Only the first ArrayToCluster node in the selection supplies the shown value; with
            // none, the parameter is left as it was.
            var viewModel = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<ArrayToClusterViewModel>(selection));
            if (viewModel != null)
            {
                NationalInstruments.Core.ValueCommandParameter.SetValue(parameter, viewModel.NumberOfClusterElements);
            }
            // Always reports that the command can run, even when no matching node is selected.
            return true;
        }

        /// <summary>
        /// Sets the number of cluster elements on the first selected element
        /// </summary>
        private static void SetNumberOfClusterElements(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            var viewModel = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<ArrayToClusterViewModel>(selection));
            if (viewModel != null)
            {
                // Only the first matching node in the selection is changed; other selected nodes
                // keep their count.
                var value = (uint)NationalInstruments.Core.ValueCommandParameter.GetValue(parameter);
                viewModel.NumberOfClusterElements = value;
            }
        }

        /// <summary>
        /// The static constructor wires the command once for all instances, pairing the setter with
        /// the check that also fills in the current value.
        /// </summary>
        static ArrayToClusterViewModel()
        {
            NumberOfClusterElementsCommand = new NationalInstruments.Controls.Shell.ShellSelectionRelayCommand(SetNumberOfClusterElements, CanSetNumberOfClusterElements)
            {
                UniqueId = "NI.LabVIEW.VI:ArrayToCluster.NumberOfClusterElementsCommand",
                LabelTitle = NationalInstruments.VI.Resources.LocalizedStrings.ArrayToClusterViewModel_SetNumberOfClusterElementsCommandName,
            };
        }
    }
}
