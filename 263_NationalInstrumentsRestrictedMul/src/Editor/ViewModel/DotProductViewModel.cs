/*
 * Exposes the settings of a dot-product diagram node to the editor and writes each edit back to
 * the node through its transaction manager. Every property getter reads straight from the wrapped
 * node. Every setter returns early when the value is unchanged; otherwise it opens a named
 * transaction, assigns the node property and commits. Vector size edits also pass through a lazily
 * created sustained transaction owned by this view model, which is why the class takes part in the
 * interactive-transaction owner contract. Static shell commands link panel controls to these
 * properties by name and are published through the Commands dictionary.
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
using M = NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel;
using ToggleButton = System.Windows.Controls.Primitives.ToggleButton;
#pragma warning restore 644

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Editor.ViewModel
{
    /// <summary>
    /// ViewModel class for linear algebra dot product node
    /// </summary>
    public class DotProductViewModel :
        LinearAlgebraDotProductViewModelBase,
        IInteractiveTransactionOwner
    {
        /// <summary>
        /// Typed view of the node given to the constructor; all five editable properties read and
        /// write through it.
        /// </summary>
        private readonly M.DotProduct _node;
        /// <summary>
        /// BeginOrSustain is called on this before each real vector-size write, tying those writes
        /// to a sustained transaction whose owner is this view model.
        /// </summary>
        private readonly Lazy<SimpleSustainedTransaction> _vectorSizeTransaction;
        #region Commands

        /// <summary>
        /// Vector size command.
        /// </summary>
        public static readonly ICommandEx VectorSizeCommand = new ShellSelectionRelayCommand(null, null,
                ShellSelectionRelayCommand.AttachBindingToVisual(ShellNumericTextBox.ValueProperty, nameof(VectorSize)))
        {
            // The attached binding links the numeric text box's Value to the VectorSize property
            // by name, so the relay command carries no execute or can-execute handler of its own
            // and both are passed as null.
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(DotProductViewModel), nameof(VectorSizeCommand)),
            LabelTitle = LocalizedStrings.DotProduct_ViewModel_VectorSizeCommand_Label
        };

        /// <summary>
        /// Conjugate X command.
        /// </summary>
        public static readonly ICommandEx ConjugateXCommand = new ShellSelectionRelayCommand(null, null,
                ShellSelectionRelayCommand.AttachBindingToVisual(ToggleButton.IsCheckedProperty, nameof(ConjugateX)))
            {
                // The toggle button's IsChecked state is bound to ConjugateX by property name; as
                // with the vector size command, the binding rather than a handler moves the value.
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(DotProductViewModel), nameof(ConjugateXCommand)),
                LabelTitle = LocalizedStrings.DotProduct_ViewModel_ConjugateXCommand_Label
            };

        /// <summary>
        /// Conjugate Y command.
        /// </summary>
        public static readonly ICommandEx ConjugateYCommand = new ShellSelectionRelayCommand(null, null,
                ShellSelectionRelayCommand.AttachBindingToVisual(ToggleButton.IsCheckedProperty, nameof(ConjugateY)))
            {
                // Same pattern as ConjugateXCommand, bound to ConjugateY instead.
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(DotProductViewModel), nameof(ConjugateYCommand)),
                LabelTitle = LocalizedStrings.DotProduct_ViewModel_ConjugateYCommand_Label
            };

        /// <summary>
        /// Resource option command.
        /// </summary>
        public static readonly ShellCommandInstance ResourceCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(ExecuteResource, CanExecuteResource)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(DotProductViewModel), nameof(ResourceCommand)),
            LabelTitle = LocalizedStrings.DotProduct_ViewModel_ResourceCommand_Label
        },
            ResourceCommandParameter);

        /// <summary>
        /// Pipeline stages command.
        /// </summary>
        public static readonly ICommandEx PipelineStagesCommand = new ShellSelectionRelayCommand(ExecutePipelineStages, CanExecutePipelineStages)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(DotProductViewModel), nameof(PipelineStagesCommand)),
            LabelTitle = LocalizedStrings.DotProduct_ViewModel_PipelineStagesCommand_Label
        };
        #endregion

        /// <summary>
        /// DotProductViewModel constructor
        /// </summary>
        /// <param name="node">Diagram model associated with this viewModel</param>
        public DotProductViewModel(Node node)
            : base(node)
        {
            // Callers must pass an M.DotProduct: the as-cast yields null for any other node type,
            // and every property accessor below dereferences _node.
            _node = node as M.DotProduct;

            // The factory runs on the first access to Value, so the sustained transaction picks up
            // _node.TransactionManager only when VectorSize first changes, not at construction.
            _vectorSizeTransaction = new Lazy<SimpleSustainedTransaction>(() => new SimpleSustainedTransaction(this, _node.TransactionManager, nameof(VectorSize)));
        }

        /// <summary>
        /// Gets or sets the vector size
        /// </summary>
        public override uint VectorSize
        {
            get { return _node.VectorSize; }
            set
            {
                // An equal value returns at once, so re-sending the current number neither begins
                // the sustained transaction nor opens an inner one.
                if (_node.VectorSize != value)
                {
                    // The sustained transaction is begun or kept open first, and the inner
                    // transaction is opened with the Sustained purpose to match it.
                    _vectorSizeTransaction.Value.BeginOrSustain();
                    using (var transaction = _node.TransactionManager.BeginTransaction(nameof(VectorSize), TransactionPurpose.Sustained))
                    {
                        _node.VectorSize = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the pipeline stages
        /// </summary>
        public override uint PipelineStages
        {
            get { return _node.PipelineStages; }
            set
            {
                if (_node.PipelineStages != value)
                {
                    // Unlike VectorSize, this setter and the resource and conjugate setters use
                    // Informational transactions with no sustained wrapper, so each change opens
                    // and commits its own transaction.
                    using (var transaction = _node.TransactionManager.BeginTransaction(nameof(PipelineStages), TransactionPurpose.Informational))
                    {
                        _node.PipelineStages = value;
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
                // The node stores an enum, so comparison and assignment go through uint casts: a
                // value of 2 is compared with the enum's underlying value and stored as
                // ResourceOptionType 2. The cast does not check that the number names a defined
                // member.
                if ((uint)_node.ResourceOption != value)
                {
                    using (var transaction = _node.TransactionManager.BeginTransaction(nameof(ResourceOption), TransactionPurpose.Informational))
                    {
                        _node.ResourceOption = (NationalInstruments.Fpga.CommonModel.LinearAlgebraDotProductConstants.ResourceOptionType)value;
                        transaction.Commit();
                    }
                }
            }
        }


        /// <summary>
        /// Gets or sets the conjugate value for first vector
        /// </summary>
        public override bool ConjugateX
        {
            get { return _node.ConjugateX; }
            set
            {
                // ConjugateX and ConjugateY follow the same compare, open, assign and commit
                // steps, each with a transaction named after its property.
                if (_node.ConjugateX != value)
                {
                    using (var transaction = _node.TransactionManager.BeginTransaction(nameof(ConjugateX), TransactionPurpose.Informational))
                    {
                        _node.ConjugateX = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the conjugate value for second vector
        /// </summary>

        public override bool ConjugateY
        {
            get { return _node.ConjugateY; }
            set
            {
                if (_node.ConjugateY != value)
                {
                    using (var transaction = _node.TransactionManager.BeginTransaction(nameof(ConjugateY), TransactionPurpose.Informational))
                    {
                        _node.ConjugateY = value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Render data for the view model
        /// </summary>
        /// <returns>Render Data Element</returns>
        public override IEnumerable<RenderData> RenderData => this.LoadCompositeNodeImage(MyForegroundUri, null);

        /// <summary>
        /// Commands dictionary for the view model
        /// </summary>
        public override Dictionary<string, ICommandEx> Commands =>
            new Dictionary<string, ICommandEx>
            {
                { LocalizationHelpers.NotLocalized(nameof(VectorSizeCommand)), VectorSizeCommand },
                { LocalizationHelpers.NotLocalized(nameof(ConjugateXCommand)), ConjugateXCommand },
                { LocalizationHelpers.NotLocalized(nameof(ConjugateYCommand)), ConjugateYCommand },
                { LocalizationHelpers.NotLocalized(nameof(ResourceCommand)), ResourceCommand },
                { LocalizationHelpers.NotLocalized(nameof(PipelineStagesCommand)), PipelineStagesCommand }
            };

        /// <summary>
        /// To commit or cancel the current interactive transaction
        /// </summary>
        /// <param name="cancel">True to cancel</param>
        public void CompleteTransaction(bool cancel)
        {
            // Uses the base class's TransactionManager, not the node's, and ends the interactive
            // transaction only when this view model is its current owner; with no manager or
            // another owner the call does nothing.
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
            // Every interactive transaction that starts while this one is open gets the Exclusive
            // policy, whatever its owner.
            return TransactionTransferPolicy.Exclusive;
        }
    }
}
