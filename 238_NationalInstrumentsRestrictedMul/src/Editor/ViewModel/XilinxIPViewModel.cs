/*
 * Presents a Xilinx IP node on the diagram and lets the user configure it. Its image is looked up
 * from the node's core type, and it re-renders when the node's path count or channel count
 * changes. Double-clicking the node and the configure command both reach one handler, which shows
 * the node's configuration dialog inside a user transaction. That transaction is committed only
 * after the dialog is accepted and the node has run its postamble.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// ViewModel for <see cref="XilinxIP" />.
    /// </summary>
    public class XilinxIPViewModel : NodeViewModel
    {
        /// <summary>
        /// Compared with incoming property names in ModelPropertyChanged; string Equals is ordinal
        /// and case-sensitive, so these must match the model's property names exactly.
        /// </summary>
        private static readonly string _numberOfPathsPropertyName = LocalizationHelpers.NotLocalized("NumberOfPaths");
        private static readonly string _channelCountPropertyName = LocalizationHelpers.NotLocalized("ChannelCount");

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="node">The model.</param>
        public XilinxIPViewModel(XilinxIP node) : base(node)
        {
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only these two properties trigger a re-render; every other change is left to the
            // base handling above.
            if (propertyName.Equals(_numberOfPathsPropertyName) || propertyName.Equals(_channelCountPropertyName))
            {
                InvalidateRender();
            }
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            // The key is "Xilinx" followed by the core type ID and is rebuilt on each read, so a
            // new CoreTypeId takes effect the next time render data is requested.
            get { return ViewModelUtilities.LoadCompositeNodeImage(this, "Xilinx"+IPNode.CoreTypeId); }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            ViewModelUtilities.AddConfigureGroup(context, HandleConfigureCommand);
        }

        /// <inheritdoc />
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                foreach (var binding in base.CommandBindings)
                {
                    yield return binding;
                }
                // Base bindings are yielded first so none is lost, and double-click is added after
                // them to open the same configure dialog as the command.
                yield return new CommandBinding(ShellCommands.DoubleClick, HandleDoubleClick);
            }
        }

        /// <summary>
        /// The constructor accepts only XilinxIP, so this cast matches the model it was given.
        /// </summary>
        private XilinxIP IPNode => (XilinxIP) Model;

        #region Event Handlers

        private void HandleDoubleClick(object sender, ExecutedRoutedEventArgs e)
        {
            // Just call the handler for the command (configure.)
            HandleConfigureCommand();
        }

        private void HandleConfigureCommand()
        {
            if (View == null)
            {
                // Commands are evaluated in the design-time host, where the same viewmodel
                // is used. Doing a configure in this case would produce unexpected results.
                return;
            }
            var dialogViewModel = IPNode.ConfigDialogViewModel;
            // A node without a dialog view model cannot be configured; the user sees a message box
            // and no transaction is started.
            if (dialogViewModel == null)
            {
                MessageBox.Show(LocalizedStrings.XilinxIPViewModel_HandleConfigureCommand_MessageBox_Text,
                    LocalizedStrings.XilinxIPViewModel_HandleConfigureCommand_MessageBox_Title);
                return;
            }

            // The transaction is named after the dialog title; if the dialog is not accepted, the
            // using block disposes it without Commit.
            using (var activeTransaction = Model.TransactionManager.BeginTransaction(dialogViewModel.Title, TransactionPurpose.User))
            {
                if (ConcreteConfigurableNodeDialogService.Instance.ShowConfigDialog(View, dialogViewModel))
                {
                    // The postamble runs before Commit, so whatever it changes on the node falls
                    // inside the same transaction.
                    IPNode.DoConfigDialogPostamble();
                    activeTransaction.Commit();
                }
            }
        }
        #endregion
    }
}
