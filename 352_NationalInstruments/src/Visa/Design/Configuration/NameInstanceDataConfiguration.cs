/*
 * Builds the configuration-pane and context-menu commands for VISA name controls and constants: a
 * class picker, an alias-mode combo with a show-other-resources checkbox, and per-interface filter
 * checkboxes. Each command is a ShellSelectionRelayCommand. Its can-execute handler sets
 * visibility and checked state from the current selection. Its execute handler writes
 * instance-data entries, or the data type, on every selected item inside one user transaction.
 * Alias state lives in one flags entry, "visaRsrcMode", read through LookupAliasMode, while each
 * filter is a separate boolean entry. After each instance-data write, the filter caches of the
 * written items are cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Visa.Design;
using NationalInstruments.Restricted.Visa.Design.Configuration;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Visa.Runtime;

namespace NationalInstruments.Visa.Design.Configuration
{
    [Export(typeof(IPushCommandContent))]
    public partial class NameInstanceDataConfiguration : PushCommandContent, ILimitInterfaceCommandFactory, ISelectClassCommandFactory
    {
        /// <summary>
        /// Header of the alias combo box: it has no execute handler, and its can-execute handler
        /// decides whether the group is shown.
        /// </summary>
        public static readonly ICommandEx ShowAliasGroupCommand;
        public static readonly ICommandEx ShowAliasNoneCommand;
        public static readonly ICommandEx ShowAliasConfiguredCommand;
        public static readonly ICommandEx ShowAliasDetectedCommand;
        public static readonly ICommandEx ShowOtherResourcesCommand;

        /// <summary>
        /// Runs once per type: the three alias commands differ only in label, id and the
        /// LimitAliasesAndResources value attached as their parameter, while the show-other
        /// checkbox has its own handlers.
        /// </summary>
        static NameInstanceDataConfiguration()
        {
            // The null is cast so the call binds to the delegate-taking constructor; the group
            // itself runs nothing.
            var group = new ShellSelectionRelayCommand(
                (ShellSelectionRelayCommand.ExecuteHandler)null,
                new ShellSelectionRelayCommand.CanExecuteHandler(CanSelectShowAliasGroup));
            group.LabelTitle = StringResources.ShowAliasTitle;
            group.UniqueId = "NI:VISA:ShowAliasCommand";
            ShowAliasGroupCommand = group;

            ShowAliasNoneCommand = CreateShowAliasCommand(StringResources.ShowAliasNone, "NI:VISA:ShowAliasNoneCommand", LimitAliasesAndResources.NoAliases);
            ShowAliasConfiguredCommand = CreateShowAliasCommand(StringResources.ShowAliasConfigured, "NI:VISA:ShowAliasConfiguredCommand", LimitAliasesAndResources.AllConfiguredAliasesForClass);
            ShowAliasDetectedCommand = CreateShowAliasCommand(StringResources.ShowAliasDetected, "NI:VISA:ShowAliasDetectedCommand", LimitAliasesAndResources.AliasForDetectedResources);

            var showOther = new ShellSelectionRelayCommand(
                new ShellSelectionRelayCommand.ExecuteHandler(SelectShowOther),
                new ShellSelectionRelayCommand.CanExecuteHandler(CanSelectShowOther));
            showOther.LabelTitle = StringResources.ShowOtherResourcesTitle;
            showOther.UIType = "checkBox";
            showOther.UniqueId = "NI:VISA:ShowOtherResourcesCommand";
            ShowOtherResourcesCommand = showOther;
        }

        public NameInstanceDataConfiguration()
        {
        }

        /// <summary>
        /// The alias modes go inside the combo-box group in the order None, Configured, Detected;
        /// the show-other checkbox is added after the group, not inside it.
        /// </summary>
        private static void AddAliasCommands(ICommandPresentationContext context)
        {
            using (context.AddGroup(ShowAliasGroupCommand, ComboBoxLayoutFactory.ForConfigurationPane))
            {
                context.Add(ShowAliasNoneCommand);
                context.Add(ShowAliasConfiguredCommand);
                context.Add(ShowAliasDetectedCommand);
            }
            context.Add(ShowOtherResourcesCommand);
        }

        /// <summary>
        /// The handlers ignore host and site and take the mode from the parameter attached by
        /// SetParameter, so one pair of handlers serves all three alias commands.
        /// </summary>
        private static ICommandEx CreateShowAliasCommand(string title, string uniqueId, LimitAliasesAndResources value)
        {
            var canExecute = new ShellSelectionRelayCommand.CanExecuteHandler((parameter, selection, host, site) => CanSelectShowAlias(parameter, selection));
            var execute = new ShellSelectionRelayCommand.ExecuteHandler((parameter, selection, host, site) => SelectShowAlias(parameter, selection));
            var c = new ShellSelectionRelayCommand(execute, canExecute);
            c.LabelTitle = title;
            c.UIType = "checkBox";
            c.UniqueId = uniqueId;
            ICommandEx comm = c;
            return comm.SetParameter(value);
        }

        /// <summary>
        /// When the item has no stored entry, the default is configured aliases for the class
        /// combined with detected resources that have no alias.
        /// </summary>
        private static LimitAliasesAndResources LookupAliasMode(InstanceDataDictionary dictionary)
        {
            object mode;
            if (dictionary.TryGetValue("visaRsrcMode", out mode))
            {
                return (LimitAliasesAndResources)mode;
            }
            return LimitAliasesAndResources.AllConfiguredAliasesForClass | LimitAliasesAndResources.IncludeDetectedResourcesWithoutAliases;
        }

        private static bool CanSelectShowAliasGroup(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var nameAccessors = ConfigurationUtility.GetSelectedVisaNameAccessors(selection);
            // The group is shown only when no selected accessor is an indicator; All over an empty
            // set is true, so an empty selection also shows it.
            if (!nameAccessors.All(vm => ConfigurationUtility.IsntIndicator(vm as IElementViewModel)))
            {
                parameter.Visible = false;
                return false;
            }
            parameter.Visible = true;
            return true;
        }

        private static bool CanSelectShowAlias(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // Only the alias-mode part of each item's flags (GetAliasMode) is compared with this
            // command's mode, so the show-other setting does not affect the check mark; the
            // command is always enabled.
            var mode = (LimitAliasesAndResources)parameter.Parameter;
            ((ICheckableCommandParameter)parameter).IsChecked = ConfigurationUtility.GetSelectedValue(
                ConfigurationUtility.GetSelectedVisaNameAccessors(selection),
                vm => LookupAliasMode(vm.InstanceData).GetAliasMode() == mode);
            return true;
        }

        public ICommandEx CreateFilterCheckbox(string title, string id, string key)
        {
            // A null dependent key means the checkbox never depends on another flag.
            return CreateFilterCheckbox(title, id, key, null);
        }

        public ICommandEx CreateFilterCheckbox(string title, string id, string key, string dependentKey)
        {
            // The closures capture key and dependentKey for the state check, and id for the write,
            // where id also names the transaction.
            var canExecute = new ShellSelectionRelayCommand.CanExecuteHandler((parameter, selection, host, site) => CanSelectFilterCheckbox(parameter, selection, key, dependentKey));
            var execute = new ShellSelectionRelayCommand.ExecuteHandler((parameter, selection, host, site) => SelectFilterCheckbox(parameter, selection, id, key));
            var c = new ShellSelectionRelayCommand(execute, canExecute);
            c.LabelTitle = title;
            c.UIType = "checkBox";
            c.UniqueId = id;
            return c;
        }

        /// <summary>
        /// Adds the interface-type header, then one checkbox per interface, in this order.
        /// </summary>
        private void AddAlrirenFilterCommands(ICommandPresentationContext context)
        {
            context.Add(LimitInterfaceCommands<NameInstanceDataConfiguration>.LimitInterfaceTypesCommand);
            context.Add(LimitInterfaceCommands<NameInstanceDataConfiguration>.GpibAlrirenCommand);
            context.Add(LimitInterfaceCommands<NameInstanceDataConfiguration>.PxiAlrirenCommand);
            context.Add(LimitInterfaceCommands<NameInstanceDataConfiguration>.SerialAlrirenCommand);
            context.Add(LimitInterfaceCommands<NameInstanceDataConfiguration>.TcpipAlrirenCommand);
            context.Add(LimitInterfaceCommands<NameInstanceDataConfiguration>.UsbAlrirenCommand);
            context.Add(LimitInterfaceCommands<NameInstanceDataConfiguration>.VxiAlrirenCommand);
        }

        private static bool LookupBoolean(INameInstanceDataAccessor viewModel, string instanceKey)
        {
            object instance;
            // A missing key reads as false; a present value is unboxed as bool, so an entry
            // holding another type throws InvalidCastException.
            return viewModel.InstanceData.TryGetValue(instanceKey, out instance) && (bool)instance;
        }

        private static bool CanSelectFilterCheckbox(ICommandParameter parameter, IEnumerable<IViewModel> selection, string instanceKey, string requiredDependentKey)
        {
            var nameAccessors = ConfigurationUtility.GetSelectedVisaNameAccessors(selection);
            // Interface filters apply only to the Alriren class; if any selected item is another
            // class or an indicator, the checkbox is hidden.
            if (!nameAccessors.All(vm => vm.InstanceData.UdrClass == "Alriren" && ConfigurationUtility.IsntIndicator(vm as IElementViewModel)))
            {
                parameter.Visible = false;
                return false;
            }

            parameter.Visible = true;

            // The checked state is set before the dependency test, so a disabled box still shows
            // the flag's value.
            bool? boolCommandState = ConfigurationUtility.GetSelectedValue(nameAccessors, vm => LookupBoolean(vm, instanceKey));

            ((ICheckableCommandParameter)parameter).IsChecked = boolCommandState;

            if (requiredDependentKey == null)
            {
                return true;
            }

            // The box is enabled only when the combined dependent value is true; for example, a
            // false or null result returns false after Visible has already been set true, leaving
            // a visible, disabled box.
            bool? boolDependState = ConfigurationUtility.GetSelectedValue(nameAccessors, vm => LookupBoolean(vm, requiredDependentKey));

            if (boolDependState == true && boolDependState.HasValue)
            {
                return true;
            }
            return false;
        }

        private static void SelectFilterCheckbox(ICommandParameter parameter, IEnumerable<IViewModel> selection, string commandId, string instanceKey)
        {
            // The new checked state arrives in the parameter; null and false both write false.
            bool trueOrFalse = (parameter as ICheckableCommandParameter).IsChecked == true && (parameter as ICheckableCommandParameter).IsChecked.HasValue;

            INameInstanceDataAccessor[] nameAccessors = ConfigurationUtility.GetSelectedVisaNameAccessors(selection);
            // Taking the transaction manager from nameAccessors[0] needs at least one accessor;
            // all the writes share one transaction named by the command id and commit together.
            using (IActiveTransaction trans = nameAccessors[0].TransactionManager.BeginTransaction(commandId, TransactionPurpose.User))
            {
                foreach (INameInstanceDataAccessor vm in nameAccessors)
                {
                    vm.AddInstanceDataEntryModel(instanceKey, trueOrFalse);
                }
                trans.Commit();
            }
            // Runs after the transaction has been committed and disposed, for every accessor that
            // was written.
            ConfigurationUtility.ClearAllCachedResourcesForFilter(nameAccessors);
        }

        private static void SelectShowAlias(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            var mode = (LimitAliasesAndResources)parameter.Parameter;
            INameInstanceDataAccessor[] nameAccessors = ConfigurationUtility.GetSelectedVisaNameAccessors(selection);
            using (IActiveTransaction trans = nameAccessors[0].TransactionManager.BeginTransaction(ShowAliasGroupCommand.UniqueId, TransactionPurpose.User))
            {
                foreach (INameInstanceDataAccessor vm in nameAccessors)
                {
                    // The mode is applied to each item's own stored flags (or the default), so
                    // items are updated one by one rather than copied from the first.
                    LimitAliasesAndResources newMode = LookupAliasMode(vm.InstanceData).SetAliasMode(mode);

                    // Choosing No Aliases turns on showing resources without aliases;
                    // CanSelectShowOther then disables that checkbox, so it can't be switched off
                    // while No Aliases holds.
                    if (newMode.GetAliasMode() == LimitAliasesAndResources.NoAliases)
                    {
                        newMode = newMode.SetShowResourcesWithoutAlias(true);
                    }

                    // Saved as a uint under the same key that LookupAliasMode reads.
                    vm.AddInstanceDataEntryModel("visaRsrcMode", (uint)newMode);
                }
                trans.Commit();
            }

            ConfigurationUtility.ClearAllCachedResourcesForFilter(nameAccessors);
        }

        private static void SelectShowOther(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // As in SelectFilterCheckbox, an indeterminate state writes false.
            bool trueOrFalse = (parameter as ICheckableCommandParameter).IsChecked == true && (parameter as ICheckableCommandParameter).IsChecked.HasValue;

            INameInstanceDataAccessor[] nameAccessors = ConfigurationUtility.GetSelectedVisaNameAccessors(selection);
            using (IActiveTransaction trans = nameAccessors[0].TransactionManager.BeginTransaction(ShowOtherResourcesCommand.UniqueId, TransactionPurpose.User))
            {
                foreach (INameInstanceDataAccessor vm in nameAccessors)
                {
                    // Only the show-without-alias setting is passed in; the rest comes from each
                    // item's stored flags or the default.
                    LimitAliasesAndResources mode = LookupAliasMode(vm.InstanceData).SetShowResourcesWithoutAlias(trueOrFalse);
                    vm.AddInstanceDataEntryModel("visaRsrcMode", (uint)mode);
                }
                trans.Commit();
            }

            ConfigurationUtility.ClearAllCachedResourcesForFilter(nameAccessors);
        }

        private static bool CanSelectShowOther(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var nameAccessors = ConfigurationUtility.GetSelectedVisaNameAccessors(selection);
            if (!nameAccessors.All(vm => ConfigurationUtility.IsntIndicator(vm as IElementViewModel)))
            {
                parameter.Visible = false;
                return false;
            }

            parameter.Visible = true;

            ((ICheckableCommandParameter)parameter).IsChecked = ConfigurationUtility.GetSelectedValue(nameAccessors, vm => LookupAliasMode(vm.InstanceData).GetShowResourcesWithoutAlias());

            // The checkbox uses the alias group's indicator test for visibility, but is enabled
            // only if no item is in No Aliases mode; for example, one Configured item with one
            // None item gives a visible but disabled box.
            return nameAccessors.All(vm => LookupAliasMode(vm.InstanceData).GetAliasMode() != LimitAliasesAndResources.NoAliases);
        }

        /// <summary>
        /// Unlike the filter and alias commands, this one sets no checkbox UI type; it sits under
        /// the select-class popup group, and both handlers read the class name attached as its
        /// parameter.
        /// </summary>
        public ICommandEx CreateSelectClassCommand(string title, string id, string className)
        {
            var c = new ShellSelectionRelayCommand(
                new ShellSelectionRelayCommand.ExecuteHandler(SelectVisaClass),
                new ShellSelectionRelayCommand.CanExecuteHandler(CanSelectVisaClass));
            c.LabelTitle = title;
            c.UniqueId = id;
            c.PopupMenuParent = IoFilterGroupCommands.SelectClassGroupCommand;
            return ((ICommandEx)c).SetParameter(className);
        }

        /// <summary>
        /// The six class choices go into the select-class combo group in this order.
        /// </summary>
        private void AddSelectClassCommands(ICommandPresentationContext context)
        {
            using (context.AddGroup(IoFilterGroupCommands.SelectClassGroupCommand, ComboBoxLayoutFactory.ForConfigurationPane))
            {
                context.Add(SelectClassCommands<NameInstanceDataConfiguration>.SelectAlrirenCommand);
                context.Add(SelectClassCommands<NameInstanceDataConfiguration>.SelectGpibBoardInterfaceCommand);
                context.Add(SelectClassCommands<NameInstanceDataConfiguration>.SelectPxiBackplaneCommand);
                context.Add(SelectClassCommands<NameInstanceDataConfiguration>.SelectPxiMemAccCommand);
                context.Add(SelectClassCommands<NameInstanceDataConfiguration>.SelectVxiBackplaneCommand);
                context.Add(SelectClassCommands<NameInstanceDataConfiguration>.SelectVxiMemAccCommand);
            }
        }

        // Written new (the other piece of this partial class, which held it, is not in the tree): each selected VISA
        // name control or constant takes the refnum type of the chosen class, its refnum kind kept; the control's
        // UdrClass follows its type, the constant's is read from it.
        private static void SelectVisaClass(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var className = (string)parameter.Parameter;
            var models = selection.GetSelectedModels<Element>().Where(m => m is IONameControlModel || m is IONameConstant).ToArray();
            // Returning on an empty set keeps models[0] below valid.
            if (models.Length == 0)
            {
                return;
            }
            // The name is the VISA namespace identifiers followed by the qualified-name identifier
            // and then the class name, appended by the list initializer after the identifiers are
            // copied.
            var name = new QualifiedName(new List<string>(VisaRefnumInformation.GNamespaceIdentifiers) { VisaRefnumInformation.QualifiedNameIdentifier, className });
            // One transaction, named by the select-class group's id, covers every model.
            using (IActiveTransaction trans = models[0].TransactionManager.BeginTransaction(IoFilterGroupCommands.SelectClassGroupCommand.UniqueId, TransactionPurpose.User))
            {
                foreach (var model in models)
                {
                    var control = model as IONameControlModel;
                    // Given the filter above, a model that isn't a control is a constant, so this
                    // cast holds.
                    var type = control != null ? control.DataType : ((IONameConstant)model).DataType;
                    var newType = NationalInstruments.VI.UdrTypeHelpers.CreateStubType(name, VisaRefnumInformation.Namespace, DataTypes.RefnumAttributes.GetRefnumOrTag(type));
                    if (control != null)
                    {
                        control.DataType = newType;
                    }
                    else
                    {
                        ((IONameConstant)model).DataType = newType;
                    }
                }
                trans.Commit();
            }
        }

        private static bool CanSelectVisaClass(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The as cast yields null for a non-string parameter, and that null is then compared
            // with each UdrClass.
            string udrClassName = parameter.Parameter as string;

            bool? possibleBool1 = ShellCommandHelpers.GetSelectedValue<IONameControlModel, bool>(selection, model => model.UdrClass == udrClassName);
            bool? possibleBool2 = ShellCommandHelpers.GetSelectedValue<IONameConstant, bool>(selection, model => model.UdrClass == udrClassName);

            // The constants' result is used only when the controls' result is null; the command is
            // always enabled.
            bool? boolResult = possibleBool1.HasValue ? possibleBool1 : possibleBool2;
            ((ICheckableCommandParameter)parameter).IsChecked = boolResult;
            return true;
        }

        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            // Base content is added first, so the VISA commands follow it.
            base.CreateCommandContentForElement(context);
            AddVisaCommandContent(context);
        }

        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            base.CreateCommandContentForSelection(context);
            AddVisaCommandContent(context);
        }

        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            base.CreateContextMenuContent(context, sourceVisual);
            // The context menu gets only the class picker, not the alias or interface commands.
            AddVisaContextMenuContent(context);
        }

        private void AddVisaContextMenuContent(ICommandPresentationContext context)
        {
            var selectedUDRIONames = ConfigurationUtility.GetSelectedVisaNameAccessors(context.Selection);

            // Adds nothing unless every selected item is a VISA name accessor and there is at
            // least one; for example, three selected items with two accessors give 2 != 3 and
            // return.
            if (selectedUDRIONames.Count() != context.Selection.Count() || !selectedUDRIONames.Any())
            {
                return;
            }

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(IoFilterGroupCommands.FilterGroupCommand))
            {
                AddSelectClassCommands(context);
            }
        }

        private void AddVisaCommandContent(ICommandPresentationContext context)
        {
            var selectedUDRIONames = ConfigurationUtility.GetSelectedVisaNameAccessors(context.Selection);

            // Same guard as the context menu, so the pane's commands appear only for a selection
            // made up solely of name accessors.
            if (selectedUDRIONames.Count() != context.Selection.Count() || !selectedUDRIONames.Any())
            {
                return;
            }

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(IoFilterGroupCommands.FilterGroupCommand))
            {
                // Class picker, then alias group with show-other, then interface filters, all
                // nested in the pane's filter group.
                AddSelectClassCommands(context);
                AddAliasCommands(context);
                AddAlrirenFilterCommands(context);
            }
        }
    }
}
