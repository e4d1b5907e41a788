/*
 * Presents a matrix-multiply node's settings to the editor: the dimensions L, M and N, the
 * conjugate flags, the input and output patterns, the pipeline stages and the initiation interval.
 * Each setter skips values the node already holds and writes the change inside a model
 * transaction. After any change that can shift the allowed choices, the setter re-checks the
 * initiation interval and output pattern C against the node's current value lists. Model property
 * changes for L, M and N come back through ModelPropertyChanged as change notifications. A set of
 * static commands binds ribbon controls to these properties by name.
 */
#pragma warning disable 1591

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Editor.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Controls.Primitives;
    using NationalInstruments.Core;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.Design;
    using NationalInstruments.Fpga.CommonModel;
    using NationalInstruments.Restricted.Fpga.Design;
    using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
    using NationalInstruments.SystemDiagram.Design;
    using Resources;
    using DocumentModel = NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel;

    /// <summary>
    /// The ViewModel for the matrix multiply node.  This ViewModel adds in the commands to the
    /// <see cref="NationalInstruments.Restricted.Fpga.Design.LinearAlgebraMatrixMultiplyViewModelBase"/>
    /// </summary>
    public class MatrixMultiplyViewModel : LinearAlgebraMatrixMultiplyViewModelBase, IInteractiveTransactionOwner
    {
        /// <summary>
        /// These three names are used for the change notifications, the transaction names and the
        /// command bindings. C# runs static initializers in textual order, so these fields must
        /// stay above the command fields that read them, or those commands would bind to null.
        /// </summary>
        static readonly string _lPropertyName = LocalizationHelpers.NotLocalized("L");
        static readonly string _mPropertyName = LocalizationHelpers.NotLocalized("M");
        static readonly string _nPropertyName = LocalizationHelpers.NotLocalized("N");
        /// <summary>
        /// Set with an `as` cast in the constructor. Every property reads and writes through it.
        /// </summary>
        readonly DocumentModel.MatrixMultiply _node;
        /// <summary>
        /// The L, M and N setters each own one of these. The Lazy wrappers mean a transaction
        /// object is built only the first time its setter actually changes a value.
        /// </summary>
        readonly Lazy<SimpleSustainedTransaction> _rowTransaction;
        readonly Lazy<SimpleSustainedTransaction> _columnATransaction;
        readonly Lazy<SimpleSustainedTransaction> _coulmnBTransaction;

        /// <summary>
        /// Initializes a new instance of the <see cref="MatrixMultiplyViewModel"/> class.
        /// </summary>
        /// <param name="node">The node related to this ViewModel.</param>
        public MatrixMultiplyViewModel(Node node)
            : base(node)
        {
            // `as` yields null instead of throwing when the node is another type.
            _node = node as DocumentModel.MatrixMultiply;
            // Each lambda captures this view model as the transaction's owner, together with the
            // node's transaction manager and the name of the property it tracks.
            _rowTransaction = new Lazy<SimpleSustainedTransaction>(() => new SimpleSustainedTransaction(this, ((Element)_node).TransactionManager, _lPropertyName));
            _columnATransaction = new Lazy<SimpleSustainedTransaction>(() => new SimpleSustainedTransaction(this, ((Element)_node).TransactionManager, _mPropertyName));
            _coulmnBTransaction = new Lazy<SimpleSustainedTransaction>(() => new SimpleSustainedTransaction(this, ((Element)_node).TransactionManager, _nPropertyName));
        }

        /// <summary>
        /// Called when a property value changes on the model and updates the view models.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">The property name that was changed.</param>
        /// <param name="transactionItem">Namely used to check if this view model is the target of a transaction,
        /// so if the model element is renamed, the model object will have changed.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base runs first, so its own handling comes before the notifications raised
            // below.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only L, M and N are relayed here. The names are distinct, so at most one branch
            // matches, and the early returns just skip the checks that would fail anyway.
            if (propertyName.Equals(_lPropertyName))
            {
                NotifyPropertyChanged(_lPropertyName);
                return;
            }

            if (propertyName.Equals(_mPropertyName))
            {
                NotifyPropertyChanged(_mPropertyName);
                return;
            }

            if (propertyName.Equals(_nPropertyName))
            {
                NotifyPropertyChanged(_nPropertyName);
            }
        }

        /// <inheritdoc />
        public override bool ConjugateA
        {
            get
            {
                // Reads straight from the node, so the view model keeps no copy that could go
                // stale.
                return _node.ConjugateA;
            }

            set
            {
                if (_node.ConjugateA == value)
                {
                    // property is already set, came from transaction, ignore.
                    return;
                }

                // The flag change is wrapped in a source-mutation transaction and committed as one
                // step.
                using (var transaction = Model.TransactionManager.BeginTransaction("ConjugateA", TransactionPurpose.SourceMutation))
                {
                    _node.ConjugateA = value;
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc />
        public override bool ConjugateB
        {
            get
            {
                return _node.ConjugateB;
            }

            set
            {
                if (_node.ConjugateB == value)
                {
                    // property is already set, came from transaction, ignore.
                    return;
                }

                // Works like ConjugateA, with its own transaction name.
                using (var transaction = Model.TransactionManager.BeginTransaction("ConjugateB", TransactionPurpose.SourceMutation))
                {
                    _node.ConjugateB = value;
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc />
        public override uint M
        {
            get
            {
                return _node.M;
            }

            set
            {
                if (_node.M == value)
                {
                    // property is already set, came from transaction, ignore.
                    return;
                }

                // Before the dimension transaction opens, BeginOrSustain is called on the column-A
                // transaction object, built on first use.
                _columnATransaction.Value.BeginOrSustain();
                // The dimension setters use the DialogOrListMutation purpose, while the other
                // setters use SourceMutation.
                using (var transaction = Model.TransactionManager.BeginTransaction(_mPropertyName, TransactionPurpose.DialogOrListMutation))
                {
                    _node.M = value;
                    // After M changes, the current initiation interval may no longer be offered.
                    // List.BinarySearch returns a negative number for a missing item and needs the
                    // list sorted in ascending order. For example, with allowed values {1, 2, 4}
                    // and a current value of 3, the search returns a negative number, so the
                    // interval falls back to the first entry, 1. The fallback expects at least one
                    // entry.
                    _node.InitiationInterval = _node.InitiationIntervalValueCollection.ToList().BinarySearch(_node.InitiationInterval) < 0 ? _node.InitiationIntervalValueCollection[0] : _node.InitiationInterval;
                    // Output pattern C is checked only after the interval is settled, against the
                    // list as it stands then. The uint is cast to the enum for the search. A value
                    // not found falls back to the first allowed pattern.
                    _node.OutputPatternC = OutputPatternValueList.BinarySearch((LinearAlgebraMatrixMultiplyConstants.OutputPattern)_node.OutputPatternC) < 0 ? (uint)_node.OutputPatternValueCollection[0] : _node.OutputPatternC;
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc />
        public override uint L
        {
            get
            {
                return _node.L;
            }

            set
            {
                if (_node.L == value)
                {
                    // property is already set, came from transaction, ignore.
                    return;
                }

                // Same steps as M, but the row transaction tracks L.
                _rowTransaction.Value.BeginOrSustain();
                using (var transaction = Model.TransactionManager.BeginTransaction(_lPropertyName, TransactionPurpose.DialogOrListMutation))
                {
                    _node.L = value;
                    // Same clamp as in M: an interval missing from the sorted value list is
                    // replaced by its first entry.
                    _node.InitiationInterval = _node.InitiationIntervalValueCollection.ToList().BinarySearch(_node.InitiationInterval) < 0 ? _node.InitiationIntervalValueCollection[0] : _node.InitiationInterval;
                    _node.OutputPatternC = OutputPatternValueList.BinarySearch((LinearAlgebraMatrixMultiplyConstants.OutputPattern)_node.OutputPatternC) < 0 ? (uint)_node.OutputPatternValueCollection[0] : _node.OutputPatternC;
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc />
        public override uint N
        {
            get
            {
                return _node.N;
            }

            set
            {
                if (_node.N == value)
                {
                    // property is already set, came from transaction, ignore.
                    return;
                }

                // Same steps as M, but the column-B transaction tracks N.
                _coulmnBTransaction.Value.BeginOrSustain();
                using (var transaction = Model.TransactionManager.BeginTransaction(_nPropertyName, TransactionPurpose.DialogOrListMutation))
                {
                    _node.N = value;
                    // Same interval and output-pattern fallback as the other dimension setters.
                    _node.InitiationInterval = _node.InitiationIntervalValueCollection.ToList().BinarySearch(_node.InitiationInterval) < 0 ? _node.InitiationIntervalValueCollection[0] : _node.InitiationInterval;
                    _node.OutputPatternC = OutputPatternValueList.BinarySearch((LinearAlgebraMatrixMultiplyConstants.OutputPattern)_node.OutputPatternC) < 0 ? (uint)_node.OutputPatternValueCollection[0] : _node.OutputPatternC;
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc />
        public override uint PipelineStages
        {
            get
            {
                return _node.PipelineStages;
            }

            set
            {
                if (_node.PipelineStages == value)
                {
                    // property is already set, came from transaction, ignore.
                    return;
                }

                // Unlike the dimension setters, changing the pipeline stages neither re-validates
                // the interval nor the output pattern.
                using (var transaction = Model.TransactionManager.BeginTransaction("PipelineStages", TransactionPurpose.SourceMutation))
                {
                    _node.PipelineStages = value;
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc />
        public override List<string> InitiationIntervalList
        {
            get
            {
                // Each access returns a new list copied from the node's display strings, so
                // callers can't change the node's collection through it.
                return _node.InitiationIntervalCollection.ToList();
            }
        }

        /// <inheritdoc />
        public override string InitiationIntervalString
        {
            get
            {
                return _node.InitiationIntervalString;
            }

            set
            {
                // A null value or an unchanged string does nothing.
                if (_node.InitiationIntervalString != value && value != null)
                {
                    // find index in collection
                    int intervalIndex = GetStringIndexInCollection(_node.InitiationIntervalCollection, value);
                    // A string not in the collection falls back to index 0. Any string maps to
                    // some entry, as long as the collection is not empty.
                    intervalIndex = intervalIndex < 0 ? 0 : intervalIndex;

                    using (var transaction = _node.TransactionManager.BeginTransaction("InitiationIntervalString", TransactionPurpose.SourceMutation))
                    {
                        // The index found among the display strings is used as an index into the
                        // value collection, so the two collections must list entries in the same
                        // order. For example, with strings {"1", "2", "4"}, the value "2" gives
                        // index 1 and selects the second numeric value.
                        _node.InitiationInterval = _node.InitiationIntervalValueCollection[intervalIndex];
                        // Changing the interval can change which output patterns are allowed, so C
                        // is re-checked here. The interval itself needs no check because it was
                        // just taken from the value list.
                        _node.OutputPatternC = OutputPatternValueList.BinarySearch((LinearAlgebraMatrixMultiplyConstants.OutputPattern)_node.OutputPatternC) < 0 ? (uint)_node.OutputPatternValueCollection[0] : _node.OutputPatternC;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <inheritdoc />
        public override List<LinearAlgebraMatrixMultiplyConstants.OutputPattern> OutputPatternValueList
        {
            get
            {
                // Built fresh from the node on each read. The BinarySearch calls in this class
                // rely on this list being in ascending order.
                return _node.OutputPatternValueCollection.ToList();
            }
        }

        /// <inheritdoc />
        public override uint InputPatternA
        {
            get
            {
                return _node.InputPatternA;
            }

            set
            {
                // Unlike InputPatternB, pattern A takes any new value with no validity check. The
                // interval and output pattern are then re-checked.
                if (_node.InputPatternA != value)
                {
                    using (var transaction = _node.TransactionManager.BeginTransaction("InputPatternA", TransactionPurpose.SourceMutation))
                    {
                        _node.InputPatternA = value;
                        // Same interval fallback as in the dimension setters.
                        _node.InitiationInterval = _node.InitiationIntervalValueCollection.ToList().BinarySearch(_node.InitiationInterval) < 0 ? _node.InitiationIntervalValueCollection[0] : _node.InitiationInterval;
                        _node.OutputPatternC = OutputPatternValueList.BinarySearch((LinearAlgebraMatrixMultiplyConstants.OutputPattern)_node.OutputPatternC) < 0 ? (uint)_node.OutputPatternValueCollection[0] : _node.OutputPatternC;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <inheritdoc />
        public override uint InputPatternB
        {
            get
            {
                return _node.InputPatternB;
            }

            set
            {
                // A value that IsValidInputPatternB rejects for the current pattern A is ignored
                // silently, with no transaction opened. The check reads pattern A through this
                // view model's property.
                if (_node.InputPatternB != value && IsValidInputPatternB(InputPatternA, value))
                {
                    using (var transaction = Model.TransactionManager.BeginTransaction("InputPatternB", TransactionPurpose.SourceMutation))
                    {
                        _node.InputPatternB = value;
                        // Same interval fallback as in the dimension setters.
                        _node.InitiationInterval = _node.InitiationIntervalValueCollection.ToList().BinarySearch(_node.InitiationInterval) < 0 ? _node.InitiationIntervalValueCollection[0] : _node.InitiationInterval;
                        _node.OutputPatternC = OutputPatternValueList.BinarySearch((LinearAlgebraMatrixMultiplyConstants.OutputPattern)_node.OutputPatternC) < 0 ? (uint)_node.OutputPatternValueCollection[0] : _node.OutputPatternC;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <inheritdoc />
        public override uint OutputPatternC
        {
            get
            {
                return _node.OutputPatternC;
            }

            set
            {
                // A value not in the current allowed list is ignored. No fallback is applied here,
                // unlike the automatic re-checks in the other setters.
                if (_node.OutputPatternC != value && OutputPatternValueList.BinarySearch((LinearAlgebraMatrixMultiplyConstants.OutputPattern)value) >= 0)
                {
                    using (var transaction = _node.TransactionManager.BeginTransaction("OutputPatternC", TransactionPurpose.SourceMutation))
                    {
                        // Setting C changes nothing else, so no further re-validation follows.
                        _node.OutputPatternC = value;
                        transaction.Commit();
                    }
                }
            }
        }

        #region Commands

        /// <summary>
        /// Provides the Conjugate A State command for this node.
        /// </summary>
        public static readonly ICommandEx ConjugateACommand = new ShellSelectionRelayCommand(null, null, ShellSelectionRelayCommand.AttachBindingToVisual(ToggleButton.IsCheckedProperty, "ConjugateA")) { UniqueId = ContextHelpHelper.CreateCommandHelpId("MatrixMultiplyViewModel", "ConjugateACommand"), LabelTitle = LocalizedStrings.MatrixMultiply_ViewModel_ConjugateACommand_Label };

        /// <summary>
        /// Provides the Conjugate B State command for this node.
        /// </summary>
        public static readonly ICommandEx ConjugateBCommand = new ShellSelectionRelayCommand(null, null, ShellSelectionRelayCommand.AttachBindingToVisual(ToggleButton.IsCheckedProperty, "ConjugateB")) { UniqueId = ContextHelpHelper.CreateCommandHelpId("MatrixMultiplyViewModel", "ConjugateBCommand"), LabelTitle = LocalizedStrings.MatrixMultiply_ViewModel_ConjugateBCommand_Label };

        /// <summary>
        /// Provides the Row Size A command for this node.
        /// </summary>
        public static readonly ICommandEx RowSizeACommand = new ShellSelectionRelayCommand(null, null, ShellSelectionRelayCommand.AttachBindingToVisual(ShellNumericTextBox.ValueProperty, _mPropertyName)) { UniqueId = ContextHelpHelper.CreateCommandHelpId("MatrixMultiplyViewModel", "RowSizeACommand"), LabelTitle = LocalizedStrings.MatrixMultiply_ViewModel_RowSizeACommand_Label };

        /// <summary>
        /// Provides the Column Size A command for this node.
        /// </summary>
        public static readonly ICommandEx ColumnSizeACommand = new ShellSelectionRelayCommand(null, null, ShellSelectionRelayCommand.AttachBindingToVisual(ShellNumericTextBox.ValueProperty, _lPropertyName)) { UniqueId = ContextHelpHelper.CreateCommandHelpId("MatrixMultiplyViewModel", "ColumnSizeACommand"), LabelTitle = LocalizedStrings.MatrixMultiply_ViewModel_ColumnSizeACommand_Label };

        /// <summary>
        /// Provides the Column Size B command for this node.
        /// </summary>
        public static readonly ICommandEx ColumnSizeBCommand = new ShellSelectionRelayCommand(null, null, ShellSelectionRelayCommand.AttachBindingToVisual(ShellNumericTextBox.ValueProperty, _nPropertyName)) { UniqueId = ContextHelpHelper.CreateCommandHelpId("MatrixMultiplyViewModel", "ColumnSizeBCommand"), LabelTitle = LocalizedStrings.MatrixMultiply_ViewModel_ColumnSizeBCommand_Label };

        /// <summary>
        /// Provides the InputMode command for this node.
        /// </summary>
        public static readonly ShellCommandInstance InputModeCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(LinearAlgebraMatrixMultiplyViewModelBase.ExecuteInputMode, LinearAlgebraMatrixMultiplyViewModelBase.CanExecuteInputMode) { UniqueId = ContextHelpHelper.CreateCommandHelpId("MatrixMultiplyViewModel", "InputModeCommand"), LabelTitle = LocalizedStrings.MatrixMultiply_ViewModel_InputModeCommand_Label }, LinearAlgebraMatrixMultiplyViewModelBase.InputModeCommandParameter);

        /// <summary>
        /// Provides the InputPattern command for this node.
        /// </summary>
        public static readonly ShellCommandInstance InputPatternCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(LinearAlgebraMatrixMultiplyViewModelBase.ExecuteInputPattern, LinearAlgebraMatrixMultiplyViewModelBase.CanExecuteInputPattern) { UniqueId = ContextHelpHelper.CreateCommandHelpId("MatrixMultiplyViewModel", "InputPatternCommand"), LabelTitle = LocalizedStrings.MatrixMultiply_ViewModel_InputPatternCombinedCommand_Label }, LinearAlgebraMatrixMultiplyViewModelBase.InputPatternCommandParameter);

        /// <summary>
        /// Provides the OutputPattern command for this node.
        /// </summary>
        public static readonly ShellCommandInstance OutputPatternCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(LinearAlgebraMatrixMultiplyViewModelBase.ExecuteOutputPattern, LinearAlgebraMatrixMultiplyViewModelBase.CanExecuteOutputPattern) { UniqueId = ContextHelpHelper.CreateCommandHelpId("MatrixMultiplyViewModel", "OutputPatternCommand"), LabelTitle = LocalizedStrings.MatrixMultiply_ViewModel_OutputPatternCommand_Label }, LinearAlgebraMatrixMultiplyViewModelBase.OutputPatternCommandParameter);

        /// <summary>
        /// Provides the PipelineStages command for this node.
        /// </summary>
        public static readonly ICommandEx PipelineStagesCommand = new ShellSelectionRelayCommand(LinearAlgebraMatrixMultiplyViewModelBase.ExecutePipelineStages, LinearAlgebraMatrixMultiplyViewModelBase.CanExecutePipelineStages) { UniqueId = ContextHelpHelper.CreateCommandHelpId("MatrixMultiplyViewModel", "PipelineStagesCommand"), LabelTitle = LocalizedStrings.MatrixMultiply_ViewModel_PipelineStagesCommand_Label };

        /// <summary>
        /// Provides the InitiationInterval command for this node.
        /// </summary>
        public static readonly ICommandEx InitiationIntervalCommand = new ShellSelectionRelayCommand(LinearAlgebraMatrixMultiplyViewModelBase.ExecuteInitiationInterval, LinearAlgebraMatrixMultiplyViewModelBase.CanExecuteInitiationInterval) { UniqueId = ContextHelpHelper.CreateCommandHelpId("MatrixMultiplyViewModel", "InitiationIntervalCommand"), LabelTitle = LocalizedStrings.MatrixMultiply_ViewModel_InitiationIntervalCommand_Label };

        #endregion Commands

        #region Overridden Properties

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            // Rebuilt on every read from MyForegroundUri.
            get
            {
                return ViewModelUtilities.LoadCompositeNodeImage(this, MyForegroundUri, null);
            }
        }

        /// <summary>
        /// Returns the index of a string in a collection, or -1 if it is not present.
        /// </summary>
        /// <param name="stringCollection">The collection to search.</param>
        /// <param name="stringValue">The string to find.</param>
        /// <returns>The index of the string, or -1.</returns>
        private static int GetStringIndexInCollection(Collection<string> stringCollection, string stringValue)
        {
            // Declared outside the loop so that, after the loop, it tells whether the loop ended
            // early on a match or ran to Count.
            int index = 0;
            for (; index < stringCollection.Count; index++)
            {
                // Uses the string == operator, an ordinal, case-sensitive comparison. With
                // duplicates, the first match wins.
                if (stringCollection[index] == stringValue)
                {
                    break;
                }
            }

            // An empty collection, or one with no match, leaves the index equal to Count, giving
            // -1.
            if (index != stringCollection.Count)
            {
                return index;
            }

            return -1;
        }

        /// <inheritdoc />
        public override Dictionary<string, ICommandEx> Commands
        {
            get
            {
                // A new dictionary is built on every read. The keys are fixed, not localized, and
                // must stay unique, because a repeated key in a collection initializer throws when
                // the dictionary is filled.
                var commands = new Dictionary<string, ICommandEx>()
                {
                    { LocalizationHelpers.NotLocalized("InputModeCommand"), InputModeCommand },
                    { LocalizationHelpers.NotLocalized("InputPatternCommand"), InputPatternCommand },
                    { LocalizationHelpers.NotLocalized("OutputPatternCommand"), OutputPatternCommand },
                    { LocalizationHelpers.NotLocalized("RowSizeACommand"), RowSizeACommand },
                    { LocalizationHelpers.NotLocalized("ColumnSizeACommand"), ColumnSizeACommand },
                    { LocalizationHelpers.NotLocalized("ColumnSizeBCommand"), ColumnSizeBCommand },
                    { LocalizationHelpers.NotLocalized("ConjugateACommand"), ConjugateACommand },
                    { LocalizationHelpers.NotLocalized("ConjugateBCommand"), ConjugateBCommand },
                    { LocalizationHelpers.NotLocalized("PipelineStagesCommand"), PipelineStagesCommand },
                    { LocalizationHelpers.NotLocalized("InitiationIntervalCommand"), InitiationIntervalCommand }
                };

                return commands;
            }
        }

        #endregion Overridden Properties

        #region IInteractiveTransactionOwner

        /// <inheritdoc />
        public void CompleteTransaction(bool cancel)
        {
            // Ends the interactive transaction only when one exists and this view model owns it.
            // The cancel flag is passed along unchanged.
            if (TransactionManager != null && TransactionManager.InteractiveTransactionOwner == this)
            {
                TransactionManager.EndInteractiveTransaction(this, cancel);
            }
        }

        /// <inheritdoc />
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Returns Ignore for every incoming owner, whatever the argument.
            return TransactionTransferPolicy.Ignore;
        }

        #endregion IInteractiveTransactionOwner
    }
}
