/*
 * Presents a string-to-IP-address node and exposes its MultipleOutput flag as a checkbox in the
 * configuration pane. One static command, built in the static constructor, is shared by every
 * instance. Its can-execute handler copies the selection's state onto the checkbox. Its execute
 * handler flips the flag on all selected nodes inside one user transaction. The MultipleOutput
 * property wraps each model write in a transaction, and ModelPropertyChanged relays model changes
 * back as property notifications so the checkbox and bindings stay in step.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal sealed class StringToIpViewModel : NodeViewModel
    {
        /// <summary>
        /// Shared by all instances and added to the pane by CreateCommandContent. It is assigned in
        /// the static constructor, which runs before any instance can exist.
        /// </summary>
        private static readonly ICommandEx MultipleOutputCommand;

        public StringToIpViewModel(StringToIpAddress element) : base(element)
        { }

        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(DataCommsResource), "Resources/Diagram/NetworkingNodes/StringToIpAddress");
            }
        }

        public StringToIpAddress Model
        {
            get
            {
                return (StringToIpAddress)Element;
            }
        }

        public bool MultipleOutput
        {
            get
            {
                return Model.MultipleOutput;
            }
            set
            {
                // Commit is only reached if the model assignment succeeds, so a throwing setter
                // leaves the transaction uncommitted when the using block disposes it.
                using (IActiveTransaction trans = TransactionManager.BeginTransaction("MultipleOutput", TransactionPurpose.User))
                {
                    Model.MultipleOutput = value;
                    trans.Commit();
                }
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Forwards only this model property as a MultipleOutput change, so bindings refresh
            // whenever the model value changes, not just when this setter is used.
            if (propertyName == "MultipleOutput")
            {
                NotifyPropertyChanged(nameof(MultipleOutput));
            }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            //Creating the group command for containing the individual configurable properties
            ICommandEx groupCmd = new ShellRelayCommand()
            {
                UniqueId = DataCommsCommandHelper.FormatUniqueId("StringToIpAddress", "Properties", "GroupCommand"),
                LabelTitle = "Properties",
            };
            // The group is opened inside the configuration-pane scope, so the checkbox lands under
            // the Properties group of that pane; both scopes close in reverse order.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(groupCmd))
            {
                context.Add(MultipleOutputCommand, CheckBoxFactory.ForConfigurationPane);
            }
        }

        /// <summary>
        /// Always returns true, so the command is enabled for any selection. It doubles as the
        /// place where the checkbox's checked state is refreshed from the selected nodes.
        /// </summary>
        private static bool CanExecMultipleOutputCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is ICheckableCommandParameter checkableParameter)
            {
                checkableParameter.IsChecked = selection.OfType<StringToIpViewModel>().GetCheckedState(vm => vm?.MultipleOutput == true);
            }
            return true;
        }

        private static void ExecuteMultipleOutputCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<StringToIpViewModel> stringToIpViewModels = selection.OfType<StringToIpViewModel>().Where(vm => vm != null);
            // An empty selection does nothing, which also keeps the First call below from running
            // on an empty sequence.
            if (stringToIpViewModels.Any())
            {
                var checkedState = stringToIpViewModels.GetCheckedState(vm => vm?.MultipleOutput == true);
                // A null checked state is treated like unchecked, so the click sets every selected
                // node to true. Only a true state makes the click clear them all.
                bool setChecked = checkedState != null && checkedState.Value;
                // One transaction, taken from the first node's manager, spans all nodes. Each
                // setter still begins its own transaction while this one is open.
                using (var t = stringToIpViewModels.First().TransactionManager.BeginTransaction("Set MultipleOutput", TransactionPurpose.User))
                {
                    stringToIpViewModels.SafeForEach(vm => vm.MultipleOutput = !setChecked);
                    t.Commit();
                }
            }
        }

        static StringToIpViewModel()
        {
            // Both handlers are static and receive the selection as an argument, so this one
            // command instance serves every node and every selection.
            MultipleOutputCommand = new ShellSelectionRelayCommand(ExecuteMultipleOutputCommand, CanExecMultipleOutputCommand)
            {
                LabelTitle = "Multiple Output",
                UIType = "checkBox",
                UniqueId = DataCommsCommandHelper.FormatUniqueId("StringToIpAddress", "Properties", "MultipleOutput"),
            };
        }
    }
}
