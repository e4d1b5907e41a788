/*
 * Presents an array-to-cluster diagram node in the editor: it draws the node as a short primitive
 * rectangle with the node's image, and exposes the node's cluster element count as a bindable
 * property. The count is edited through one static command, placed in the configuration pane's
 * behavior group as an unsigned numeric box limited to 1 through 256. When the command is queried,
 * CanSetNumberOfClusterElements copies the first selected node's count into the command parameter.
 * When it runs, SetNumberOfClusterElements reads the parameter back and writes it through the
 * property, which changes the model inside a transaction. Model notifications for that property
 * are relayed so bound views refresh.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel version of <see cref="ArrayToCluster"/> model.
    /// </summary>
    public class ArrayToClusterViewModel : NodeViewModel
    {
        #region Static Commands

        /// <summary>
        /// The set the number of cluster elements command.
        /// </summary> 
        public static readonly ICommandEx NumberOfClusterElementsCommand = new ShellSelectionRelayCommand(SetNumberOfClusterElements, CanSetNumberOfClusterElements)
        {
            UniqueId = "NI.LabVIEW.VI:ArrayToCluster.NumberOfClusterElementsCommand",
            LabelTitle = LocalizedStrings.ArrayToClusterViewModel_SetNumberOfClusterElementsCommandName,
        };

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the number of elements to be converted to cluster input.
        /// </summary>
        public uint? NumberOfClusterElements
        {
            // Reads the count from the backing model through GetProperty and casts the result to a
            // nullable unsigned integer for binding.
            get { return (uint?)GetProperty<ArrayToCluster>(model => model.NumberOfClusterElements); }
            // The model is changed only inside Execute within a named transaction, and the change
            // is kept only when Commit is reached. The setter reads value.Value, so callers must
            // pass a non-null count.
            set { using (var transaction = TransactionManager.BeginTransaction("Update NumberOfClusterElements")) { Execute<ArrayToCluster>(model => { model.NumberOfClusterElements = value.Value; }); transaction.Commit(); } }
        }

        #endregion

        /// <summary>
        /// Constructs a <see cref="ArrayToClusterViewModel"/> from a <see cref="ArrayToCluster"/>
        /// </summary>
        /// <param name="model"><see cref="ArrayToCluster"/> to back the <see cref="ArrayToClusterViewModel"/></param>
        public ArrayToClusterViewModel(ArrayToCluster model) : base(model)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The background shape is yielded first, ahead of the node-specific image that
                // follows.
                yield return StockAssets.GetPrimitiveShortRectangle(this);
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ArrayToCluster") };
            }
        }

        #region IModelObserver

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base handling runs first, so any processing the base class does still happens
            // before this class adds its own notification.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Raise property on ViewModel when the model changes
            if (propertyName == "NumberOfClusterElements")
            {
                // The model property name is passed on unchanged. This works only because the view
                // model property has the same name, NumberOfClusterElements.
                NotifyPropertyChanged(propertyName);
            }
        }

        #endregion

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (var sub = context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // The numeric box uses the UInt32 type and a range of 1 to 256, which matches the
                // uint cast in SetNumberOfClusterElements. A box of another numeric type would
                // break that cast.
                context.Add(NumberOfClusterElementsCommand, new NumericTextBoxFactory(PFTypes.UInt32, new Range<uint>(1, 256)));
            }
        }

        #region Command Handlers

        private static bool CanSetNumberOfClusterElements(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first array-to-cluster node in the selection is used. Any other selected
            // nodes of this kind are ignored.
            ArrayToClusterViewModel viewModel = selection.OfType<ArrayToClusterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                // Puts the node's current count into the parameter so the numeric box shows the
                // existing value before the user edits it.
                ValueCommandParameter.SetValue(parameter, viewModel.NumberOfClusterElements);
            }
            // Returns true even when no matching node is selected, so the command stays enabled.
            // In that case the parameter is simply left as it is.
            return true;
        }

        private static void SetNumberOfClusterElements(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ArrayToClusterViewModel viewModel = selection.OfType<ArrayToClusterViewModel>().FirstOrDefault();
            if (viewModel != null)
            {
                // The parameter value is unboxed straight to uint, so it must hold a boxed uint.
                // The UInt32 box created in CreateCommandContent supplies one.
                uint numberOfClusterElements = (uint)ValueCommandParameter.GetValue(parameter);
                viewModel.NumberOfClusterElements = numberOfClusterElements;
            }
        }

        #endregion
    }
}
