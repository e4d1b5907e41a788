/*
 * Exposes the settings of a matrix-transpose diagram node to the editor and writes each edit back
 * to the node through a named transaction. Getters read directly from the wrapped node. Setters
 * for row and column size go through their own lazily created sustained transactions, while input
 * pattern, resource option and conjugation open one Informational transaction per change. The node
 * icon is chosen from the conjugation flag each time render data is read. Static shell commands
 * bind panel controls to the properties by name, and the class answers the interactive-transaction
 * owner calls for the sustained edits.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Fpga.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.MocCommon;
using M = NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel;
using ToggleButton = System.Windows.Controls.Primitives.ToggleButton;
#pragma warning restore 644

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Editor.ViewModel
{
    /// <summary>
    /// ViewModel class for linear algebra matrix transpose node
    /// </summary>
    public class MatrixTransposeViewModel :
        LinearAlgebraMatrixTransposeViewModelBase,
        IInteractiveTransactionOwner
    {
        /// <summary>
        /// Typed view of the node passed to the constructor; all five editable properties read and
        /// write through it.
        /// </summary>
        private readonly M.MatrixTranspose _node;
        /// <summary>
        /// Row and column sizes each get their own sustained transaction, named after the property,
        /// so the two sizes are tracked separately.
        /// </summary>
        private readonly Lazy<SimpleSustainedTransaction> _rowSizeTransaction;
        private readonly Lazy<SimpleSustainedTransaction> _columnSizeTransaction;
        #region Commands

        /// <summary>
        /// Input pattern command.
        /// </summary>
        public static readonly ShellCommandInstance InputPatternCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(ExecuteInputPattern, CanExecuteInputPattern)
            {
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(MatrixMultiplyViewModel), nameof(InputPatternCommand)),
                LabelTitle = LocalizedStrings.MatrixTranspose_ViewModel_InputPatternCommand_Label
            },
            InputPatternCommandParameter);

        /// <summary>
        /// Row size command.
        /// </summary>
        public static readonly ICommandEx RowSizeCommand = new ShellSelectionRelayCommand(null, null,
                ShellSelectionRelayCommand.AttachBindingToVisual(ShellNumericTextBox.ValueProperty, nameof(RowSize)))
            {
                // The numeric text box's Value is bound to RowSize by property name, so no execute
                // or can-execute handler is needed and both are null.
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(MatrixMultiplyViewModel), nameof(RowSizeCommand)),
                LabelTitle = LocalizedStrings.MatrixTranspose_ViewModel_RowSizeCommand_Label
            };

        /// <summary>
        /// Column size command.
        /// </summary>
        public static readonly ICommandEx ColumnSizeCommand = new ShellSelectionRelayCommand(null, null,
                ShellSelectionRelayCommand.AttachBindingToVisual(ShellNumericTextBox.ValueProperty, nameof(ColumnSize)))
            {
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(MatrixMultiplyViewModel), nameof(ColumnSizeCommand)),
                LabelTitle = LocalizedStrings.MatrixTranspose_ViewModel_ColumnSizeCommand_Label
            };

        /// <summary>
        /// Conjugation command.
        /// </summary>
        public static readonly ICommandEx ConjugationCommand = new ShellSelectionRelayCommand(null, null,
                ShellSelectionRelayCommand.AttachBindingToVisual(ToggleButton.IsCheckedProperty, nameof(IsConjugation)))
            {
                // IsChecked of the toggle button is bound to IsConjugation, which also decides
                // which icon RenderData loads.
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(MatrixMultiplyViewModel), nameof(ConjugationCommand)),
                LabelTitle = LocalizedStrings.MatrixTranspose_ViewModel_ConjugationCommand_Label
            };

        /// <summary>
        /// Resource option command.
        /// </summary>
        public static readonly ShellCommandInstance ResourceCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteResource, CanExecuteResource)
            {
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(MatrixMultiplyViewModel), nameof(ResourceCommand)),
                LabelTitle = LocalizedStrings.MatrixTranspose_ViewModel_ResourceCommand_Label
            },
            ResourceCommandParameter);
        #endregion

        /// <summary>
        /// MatrixTransposeViewModel constructor
        /// </summary>
        /// <param name="node">Diagram model associated with this viewModel</param>
        public MatrixTransposeViewModel(Node node)
            : base(node)
        {
            // Callers must pass an M.MatrixTranspose: the as-cast gives null for any other node
            // type, and every property accessor dereferences _node.
            _node = node as M.MatrixTranspose;

            // Neither factory runs until its Value is first read, so each sustained transaction
            // takes _node.TransactionManager at its first use rather than at construction.
            _rowSizeTransaction = new Lazy<SimpleSustainedTransaction>(() => new SimpleSustainedTransaction(this, _node.TransactionManager, nameof(RowSize)));
            _columnSizeTransaction = new Lazy<SimpleSustainedTransaction>(() => new SimpleSustainedTransaction(this, _node.TransactionManager, nameof(ColumnSize)));
        }

        /// <summary>
        /// Gets or sets the row size
        /// </summary>
        public override uint RowSize
        {
            get { return _node.RowSize; }
            set
            {
                // An unchanged row size returns before the sustained transaction is touched, so no
                // transaction is begun for it.
                if (_node.RowSize != value)
                {
                    // Begins or keeps open the row-size sustained transaction, then writes inside
                    // an inner transaction with the Sustained purpose.
                    _rowSizeTransaction.Value.BeginOrSustain();
                    using (var transaction = _node.TransactionManager.BeginTransaction(nameof(RowSize), TransactionPurpose.Sustained))
                    {
                        _node.RowSize = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the column size
        /// </summary>
        public override uint ColumnSize
        {
            get { return _node.ColumnSize; }
            set
            {
                // Unlike RowSize, BeginOrSustain runs before the equality check, so setting the
                // column size to its current value still begins or sustains the column-size
                // transaction, even though no inner transaction is opened.
                _columnSizeTransaction.Value.BeginOrSustain();
                // Only a different value reaches the inner Sustained transaction and the node
                // write.
                if (_node.ColumnSize != value)
                {
                    using (var transaction = _node.TransactionManager.BeginTransaction(nameof(ColumnSize), TransactionPurpose.Sustained))
                    {
                        _node.ColumnSize = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value whether the node should take conjugate
        /// </summary>
        public override bool IsConjugation
        {
            get { return _node.IsConjugation; }
            set
            {
                // Conjugation changes commit one Informational transaction each; the next
                // RenderData read then returns the other icon.
                if (_node.IsConjugation != value)
                {
                    using (var transaction = _node.TransactionManager.BeginTransaction(nameof(IsConjugation), TransactionPurpose.Informational))
                    {
                        _node.IsConjugation = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the input pattern
        /// </summary>
        public override uint InputPattern
        {
            get { return (uint)_node.InputPattern; }
            set
            {
                if ((uint)_node.InputPattern != value)
                {
                    // This transaction is opened on Model.TransactionManager, where the other
                    // setters use _node.TransactionManager.
                    using (var transaction = Model.TransactionManager.BeginTransaction(nameof(InputPattern), TransactionPurpose.Informational))
                    {
                        // The uint is cast straight to InputPatternType; for example a value of 1
                        // is stored as the member whose underlying value is 1, and the cast does
                        // not check that such a member is defined.
                        _node.InputPattern = (NationalInstruments.Fpga.CommonModel.LinearAlgebraMatrixTransposeConstants.InputPatternType)value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the resource option
        /// </summary>
        public override uint ResourceOption
        {
            get { return (uint)_node.ResourceOption; }
            set
            {
                if ((uint)_node.ResourceOption != value)
                {
                    using (var transaction = _node.TransactionManager.BeginTransaction(nameof(ResourceOption), TransactionPurpose.Informational))
                    {
                        // The same uint-to-enum cast as for the input pattern, into the
                        // transpose's own ResourceOptionType.
                        _node.ResourceOption = (NationalInstruments.Fpga.CommonModel.LinearAlgebraMatrixTransposeConstants.ResourceOptionType)value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Render data for the view model
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The flag is read on every get, so the icon follows the current conjugation
                // setting; with IsConjugation true the resource path becomes
                // "Resources/Diagram/Nodes/LinearAlgebraMatrixTransposeConjugation".
                var resourceId = IsConjugation
                    ? "LinearAlgebraMatrixTransposeConjugation"
                    : "LinearAlgebraMatrixTransposeNoConjugation";
                // The image is located relative to the MocCommonResource type, with no foreground
                // override passed in.
                return  this.LoadCompositeNodeImage(typeof(MocCommonResource), string.Concat("Resources/Diagram/Nodes/", resourceId), null);
            }
        }

        /// <summary>
        /// Commands dictionary for the view model
        /// </summary>
        public override Dictionary<string, ICommandEx> Commands =>
            new Dictionary<string, ICommandEx>
            {
                { LocalizationHelpers.NotLocalized(nameof(InputPatternCommand)), InputPatternCommand },
                { LocalizationHelpers.NotLocalized(nameof(RowSizeCommand)), RowSizeCommand },
                { LocalizationHelpers.NotLocalized(nameof(ColumnSizeCommand)), ColumnSizeCommand },
                { LocalizationHelpers.NotLocalized(nameof(ConjugationCommand)), ConjugationCommand },
                { LocalizationHelpers.NotLocalized(nameof(ResourceCommand)), ResourceCommand }
            };

        /// <summary>
        /// To commit or cancel the current interactive transaction
        /// </summary>
        /// <param name="cancel">True to cancel</param>
        public void CompleteTransaction(bool cancel)
        {
            // Ends the interactive transaction only when the base class's TransactionManager
            // exists and names this view model as owner; otherwise the call does nothing.
            if (TransactionManager != null && TransactionManager.InteractiveTransactionOwner == this)
            {
                TransactionManager.EndInteractiveTransaction(this, cancel);
            }
        }

        /// <summary>
        /// Transaction transfer policy
        /// </summary>
        /// <param name="newTransaction">The transaction that is beginning.</param>
        /// <returns>
        /// A <see cref="TransactionTransferPolicy" /> enumerated type indicating the level
        /// of atomicity for the new interactive transaction.
        /// </returns>
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Every interactive transaction starting while this one is open is answered with
            // Exclusive, regardless of which owner starts it.
            return TransactionTransferPolicy.Exclusive;
        }
    }
}
