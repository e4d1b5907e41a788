/*
 * Builds the configuration pane editors for ActiveX automation refnums: three combo-box commands
 * let the user pick a type library, a class in that library and an interface of that class.
 * AddConfigurationPaneContentForAutomationRefnum derives one AutomationTypeSelectionCommandState
 * from the current selection and hands that same instance to all three commands, so a choice in
 * one combo is seen by the others when they refresh their choices. Each selection handler records
 * the new name in that state, and UpdateModelStateFromUserSelection then fills in a default class
 * and interface and writes a freshly built ValriTor into every selected literal, refnum model and
 * data accessor, each inside its own transaction. The state's setters clear the dependent choices
 * whenever the library or class changes, which makes the lower combos reload.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget.VI.Design;
using NationalInstruments.NativeTarget.VI.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.NativeTarget.VI.Design
{
    /// <summary>
    /// Commands for the Automation Refnum literal
    /// </summary>
    public static class AutomationTypeSelectionCommands
    {
        /// <summary>
        /// Activex library choice command for Automation literal
        /// </summary>
        public static readonly ICommandEx AutomationLibrariesComboCommand =
            new ShellSelectionRelayCommand(AutomationLibrariesSelectionChanged, UpdateAutomationLibrariesComboChoices)
            {
                UniqueId = "AutomationLibrariesComboCommand",
                LabelTitle = LocalizedStrings.AutomationRefnumLiteralViewModel_AutomationLibrariesComboCommandName,
                UIType = "comboBox"
            };

        /// <summary>
        /// Activex class choice command for Automation literal
        /// </summary>
        public static readonly ICommandEx AutomationTypesComboCommand =
            new ShellSelectionRelayCommand(AutomationTypesSelectionChanged, UpdateAutomationTypesComboChoices)
            {
                UniqueId = "AutomationTypesComboCommand",
                LabelTitle = LocalizedStrings.AutomationRefnumLiteralViewModel_AutomationTypesComboCommandName,
                UIType = "comboBox"
            };

        /// <summary>
        /// Activex interface choice command for Automation literal
        /// </summary>
        public static readonly ICommandEx AutomationTypesInterfaceComboCommand =
            new ShellSelectionRelayCommand(AutomationInterfaceTypesSelectionChanged, UpdateAutomationInterfaceTypesComboChoices)
            {
                UniqueId = "AutomationInterfaceTypesComboCommand",
                LabelTitle = LocalizedStrings.AutomationRefnumLiteralViewModel_AutomationInterfaceTypesComboCommandName,
                UIType = "comboBox"
            };

        /// <summary>
        /// Adds configuration pane content for AutomationRefnum specialization based on the command context.
        /// </summary>
        /// <param name="context">The command visual factory context. This includes host, site, and selection.</param>
        public static void AddConfigurationPaneContentForAutomationRefnum(ICommandPresentationContext context)
        {
            // Nothing is added unless the selection check passes, so selections that are not
            // ActiveX refnums get no automation combos at all.
            if (ShouldAddAutomationRefnumContent(context.Selection))
            {
                // The three commands are added while both scopes are open, which places them
                // inside the representation group of the configuration pane.
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                    {
                        // One state object is built from the selection and set as the parameter of
                        // all three commands; every handler casts parameter.Parameter back to this
                        // type, so sharing this one instance is what links the library, class and
                        // interface choices.
                        var commandSelectionState = AutomationTypeCommandSelectionStateHelpers.GetAutomationRefnumCommandSelectionState(context.Selection);
                        context.Add(AutomationLibrariesComboCommand.SetParameter(commandSelectionState));
                        context.Add(AutomationTypesComboCommand.SetParameter(commandSelectionState));
                        context.Add(AutomationTypesInterfaceComboCommand.SetParameter(commandSelectionState));
                    }
                }
            }
        }

        private static bool ShouldAddAutomationRefnumContent(IEnumerable<IViewModel> selection)
        {
            // The ActiveX check below is the predicate applied across the selected view models.
            return selection.AllAndNotEmpty(IsAutomationRefnumControlorOrIndicator);
        }

        /// <summary>
        /// Two model shapes are accepted: an OpaqueRefnumModel whose RefnumType is an ActiveX
        /// reference, or a DataAccessor whose data item type is one; any other model, including a
        /// null Model, yields false.
        /// </summary>
        private static bool IsAutomationRefnumControlorOrIndicator(IViewModel viewModel)
        {
            var model = viewModel.Model;
            var refnumModel = model as OpaqueRefnumModel;
            if (refnumModel != null && refnumModel.RefnumType.IsActiveXReference())
            {
                return true;
            }

            var dataAccessor = model as DataAccessor;
            if (dataAccessor != null && dataAccessor.DataItem.DataType.IsActiveXReference())
            {
                return true;
            }

            return false;
        }

        private static void AutomationLibrariesSelectionChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The handler leaves without any change unless the parameter is a choice parameter
            // that carries the shared selection state.
            var chosenParameter = parameter as ChoiceCommandParameter;
            var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;

            if (chosenParameter == null || commandSelectionState == null)
            {
                return;
            }

            // The chosen value is read back as a plain name string, the same library name that
            // UpdateAutomationLibrariesComboChoices puts into each choice.
            var chosenLibrary = chosenParameter.Value.ToString();

            // An empty selection, or one whose first element is null, has nothing to update, so
            // the pick is ignored.
            if (selection.FirstOrDefault() == null)
            {
                return;
            }

            // Re-picking the current library does nothing; a different name goes through the
            // SelectedLibrary setter, which clears the class choice and its dependent interface
            // before the models are rewritten.
            if (commandSelectionState.SelectedLibrary != chosenLibrary)
            {
                commandSelectionState.SelectedLibrary = chosenLibrary;
                UpdateModelStateFromUserSelection(host, selection, commandSelectionState);
            }
        }

        /// <summary>
        /// Fetches ActiveX libraries from ActiveXLibraryManager and populates combobox choices on command parameter
        /// </summary>
        private static bool UpdateAutomationLibrariesComboChoices(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;
            var choiceCommandParameter = parameter as ChoiceCommandParameter;
            var automationLibraryManager = host.GetActiveXLibraryManager();
            // Library choices are built only once, while Choices is still null; later refreshes
            // keep the existing list. The null-conditional reads tolerate a missing state, in
            // which case the chosen item and value are set from null.
            if (choiceCommandParameter != null && choiceCommandParameter.Choices == null)
            {
                // Each choice is keyed by the library name alone, the same string the selection
                // handler compares with SelectedLibrary.
                var automationLibraryChoices = automationLibraryManager.Libraries.Select(l => new ChoiceCommandParameterChoice(l.Name, null, l.Name));
                choiceCommandParameter.Choices = automationLibraryChoices;
                ChoiceCommandParameter.SetChosen(parameter, commandSelectionState?.SelectedLibrary);
                ValueCommandParameter.SetValue(parameter, commandSelectionState?.SelectedLibrary);
            }
            // This updater returns true even when the parameter is not a choice parameter, unlike
            // the class and interface updaters, which return false when the state or choice
            // parameter is missing.
            return true;
        }

        private static void AutomationTypesSelectionChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;
            var chosenParameter = parameter as ChoiceCommandParameter;

            if (chosenParameter == null || commandSelectionState == null)
            {
                return;
            }

            // Unlike the library handler, the selection is not checked for emptiness here; with an
            // empty selection the update passes simply find no models to change.
            var chosenAutomationType = chosenParameter.Value.ToString();

            // A changed class name empties SelectedInterface through the setter, so the
            // default-filling step then picks the first interface of the new class.
            if (commandSelectionState.SelectedAutomationType != chosenAutomationType)
            {
                commandSelectionState.SelectedAutomationType = chosenAutomationType;
                UpdateModelStateFromUserSelection(host, selection, commandSelectionState);
            }
        }

        private static bool UpdateAutomationTypesComboChoices(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;
            var choiceCommandParameter = parameter as ChoiceCommandParameter;

            // Without the shared state or a choice parameter there is nothing to fill, so false is
            // returned.
            if (commandSelectionState == null || choiceCommandParameter == null)
            {
                return false;
            }

            // The flag is set once the classes of the current library have been loaded and is
            // cleared by the SelectedLibrary setter, so while it holds and choices exist only the
            // chosen item is refreshed instead of reloading the library.
            if (commandSelectionState.ShouldUpdateActiveXClassChoices && choiceCommandParameter.Choices != null)
            {
                ChoiceCommandParameter.SetChosen(choiceCommandParameter, commandSelectionState.SelectedAutomationType);
                return true;
            }

            // GetActiveXLibrary yields null when no library has exactly the name in
            // SelectedLibrary, and the null-conditional below then falls through to return false.
            var activeXLibrary = GetActiveXLibrary(host, commandSelectionState);
            try
            {
                if (activeXLibrary?.ListClasses() != null)
                {
                    // Classes are ordered by name, e.g. a library listing Timer, Application,
                    // Document shows Application, Document, Timer; this is the same order used
                    // when a default class is picked.
                    var automationTypeLibraryChoices = activeXLibrary
                        .ListClasses()
                        .OrderBy(c => c.Name)
                        .Select(c => new ChoiceCommandParameterChoice(c.Name, null, c.Name));
                    choiceCommandParameter.Choices = automationTypeLibraryChoices;
                    ChoiceCommandParameter.SetChosen(parameter, commandSelectionState.SelectedAutomationType);
                    commandSelectionState.ShouldUpdateActiveXClassChoices = true;
                    return true;
                }
            }
            catch (ActiveXTypeLibraryLoadException)
            {
                // When the type library cannot be loaded, the current class name stays chosen and
                // the combo shows one disabled entry with the load-error text; the flag stays
                // false, so the next refresh tries loading again.
                ChoiceCommandParameter.SetChosen(choiceCommandParameter, commandSelectionState.SelectedAutomationType);
                choiceCommandParameter.Choices = new List<ChoiceCommandParameterChoice> { new ChoiceCommandParameterChoice(LocalizedStrings.AutomationTypeLibraryLoadError, null, LocalizedStrings.AutomationTypeLibraryLoadError) { IsEnabled = false } };
                return true;
            }
            return false;
        }

        private static void AutomationInterfaceTypesSelectionChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;
            var chosenParameter = parameter as ChoiceCommandParameter;

            if (chosenParameter == null || commandSelectionState == null)
            {
                return;
            }

            // A new interface name is stored directly; SelectedInterface is a plain field, so no
            // other choice is reset by it.
            var chosenInterface = chosenParameter.Value.ToString();
            if (commandSelectionState.SelectedInterface != chosenInterface)
            {
                commandSelectionState.SelectedInterface = chosenInterface;
                UpdateModelStateFromUserSelection(host, selection, commandSelectionState);
            }
        }

        private static bool UpdateAutomationInterfaceTypesComboChoices(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;
            var choiceCommandParameter = parameter as ChoiceCommandParameter;

            if (commandSelectionState == null || choiceCommandParameter == null)
            {
                return false;
            }

            // Once the interface list for the current class has been built, this returns true at
            // once; the SelectedAutomationType setter clears the flag, so a class change triggers
            // a rebuild.
            if (commandSelectionState.ShouldUpdateActiveXInterfaceChoices)
            {
                return true;
            }

            return TryPopulateInterfaceChoiceCommands(host, choiceCommandParameter, commandSelectionState);
        }

        private static bool TryPopulateInterfaceChoiceCommands(ICompositionHost host, ChoiceCommandParameter choiceCommandParameter, AutomationTypeSelectionCommandState commandSelectionState)
        {
            // A class that is not found, has no interfaces, or whose library fails to load hides
            // the interface combo entirely.
            var selectedClassHasInterface = SelectedClassHasAnyInterface(host, commandSelectionState);
            if (!selectedClassHasInterface)
            {
                choiceCommandParameter.Visible = false;
                return false;
            }

            var activeXClass = GetActiveXClass(host, commandSelectionState);
            if (activeXClass == null)
            {
                return false;
            }

            // Interfaces keep the order in which the class reports them, unsorted, and the first
            // of them is the default picked in UpdateAutomationCommandStateWithDefaultValues.
            var automationInterfaceLibraryChoices = activeXClass.Interfaces.Select(i => new ChoiceCommandParameterChoice(i.Name, null, i.Name));
            choiceCommandParameter.Choices = automationInterfaceLibraryChoices;
            var chosenItem = commandSelectionState.SelectedInterface;
            ChoiceCommandParameter.SetChosen(choiceCommandParameter, chosenItem);
            // The flag is set and the combo shown only after the choices are assigned, so a later
            // refresh for the same class goes straight to returning true.
            commandSelectionState.ShouldUpdateActiveXInterfaceChoices = true;
            choiceCommandParameter.Visible = true;

            return true;
        }

        private static ActiveXLibrary GetActiveXLibrary(ICompositionHost host, AutomationTypeSelectionCommandState commandSelectionState)
        {
            // The library lookup is an exact, case-sensitive string match on the name, and
            // FirstOrDefault returns null when no library matches.
            return host.GetActiveXLibraryManager().Libraries.FirstOrDefault(lib => lib.Name.Equals(commandSelectionState.SelectedLibrary));
        }

        private static ActiveXClass GetActiveXClass(ICompositionHost host, AutomationTypeSelectionCommandState commandSelectionState)
        {
            var activeXLibrary = GetActiveXLibrary(host, commandSelectionState);
            // Both the library and the class name must match exactly; a missing library
            // short-circuits to null before ListClasses is called, and callers wrap this lookup in
            // handlers for ActiveXTypeLibraryLoadException.
            return activeXLibrary?.ListClasses().FirstOrDefault(c => c.Name.Equals(commandSelectionState.SelectedAutomationType));
        }

        private static bool SelectedClassHasAnyInterface(ICompositionHost host, AutomationTypeSelectionCommandState commandSelectionState)
        {
            try
            {
                var activeXClass = GetActiveXClass(host, commandSelectionState);
                return activeXClass != null && activeXClass.Interfaces.Any();
            }
            catch (ActiveXTypeLibraryLoadException)
            {
                return false;
            }
        }

        /// <summary>
        /// The Automation Selection is stored in a class that helps commands communicate and maintain state as a selection changes.
        /// The actual refnum model (and data accessor) each have an AutomationRefnumType ValriTor property.
        /// In order to update the model and make the changes apply to the UI, we need to set the value of 
        /// the OpaqueRefnumModel's ValriTor model property.
        /// </summary>
        /// <param name="selectedViewModels">The Automation models whose type we are updating.</param>
        /// <param name="commandSelectionState">Object with values we'll use to create the updated ValriTor for the model(s).</param>
        private static void UpdateModelStateFromUserSelection(ICompositionHost host, IEnumerable<IViewModel> selectedViewModels, AutomationTypeSelectionCommandState commandSelectionState)
        {
            // Defaults are filled in first so the ValriTor built for each model names an existing
            // class and, where the class has interfaces, a concrete interface; the three passes
            // after it each pick one model kind out of the same selection.
            UpdateAutomationCommandStateWithDefaultValues(host, commandSelectionState);
            UpdateAutomationRefnumLiterals(selectedViewModels, commandSelectionState);
            UpdateAutomationRefnumFrontPanelModels(selectedViewModels, commandSelectionState);
            UpdateAutomationRefnumDataAccessors(selectedViewModels, commandSelectionState);
        }

        private static void UpdateAutomationCommandStateWithDefaultValues(ICompositionHost host, AutomationTypeSelectionCommandState commandSelectionState)
        {
            // A load failure leaves the state as the user set it, and
            // CreateValriTorFromSelectionState then handles the same kind of failure on its own.
            try
            {
                // If the chosen class name is no longer found, the first class of the library is used.
                var activeXClass = GetActiveXClassIfClassNameIsValid(host, commandSelectionState);
                // Assigning the resolved name through the setter empties SelectedInterface only
                // when the name actually changes, e.g. a stale name replaced by Alpha; a name that
                // was already valid keeps the user's interface.
                commandSelectionState.SelectedAutomationType = activeXClass.Name;
                // An interface is defaulted only when none is set, and then the first interface
                // the class lists is used.
                if (activeXClass.Interfaces.Any() && string.IsNullOrEmpty(commandSelectionState.SelectedInterface))
                {
                    commandSelectionState.SelectedInterface = activeXClass.Interfaces.First().Name;
                }
            }
            catch (ActiveXTypeLibraryLoadException)
            {
            }
            
        }

        private static ActiveXClass GetActiveXClassIfClassNameIsValid(ICompositionHost host, AutomationTypeSelectionCommandState commandSelectionState)
        {
            var activeXLibrary = GetActiveXLibrary(host, commandSelectionState);
            if (string.IsNullOrEmpty(commandSelectionState.SelectedAutomationType))
            {
                // With no class chosen, the class that sorts first by name is returned, the same
                // entry shown first in the class combo.
                return activeXLibrary.ListClasses().OrderBy(c => c.Name).First();
            }

            // A non-empty class name that no longer matches any class falls back to that same
            // first-by-name class.
            return GetActiveXClass(host, commandSelectionState) ?? activeXLibrary.ListClasses().OrderBy(c => c.Name).First();
        }

        /// <summary>
        /// Given a selection of Automation models, ensure that their ValriTor data types are properly updated to reflect the 
        /// changes the user has made to the models by using commands.
        /// </summary>
        /// <param name="selectedViewModels">The view models whose data types and pin types we need to update.</param>
        /// <param name="commandSelectionState">Carries state about which library, class, and interface the user has selected.</param>
        private static void UpdateAutomationRefnumLiterals(IEnumerable<IViewModel> selectedViewModels, AutomationTypeSelectionCommandState commandSelectionState)
        {
            // Only literal view models are handled in this pass; each has its Literal.DataType
            // replaced through its own transaction manager.
            var automationRefnumViewModels = selectedViewModels.OfType<AutomationRefnumLiteralViewModel>();
            foreach (var selectedViewModel in automationRefnumViewModels)
            {
                const string transactionName = "Creating and setting literal data type";
                using(var transaction = selectedViewModel.TransactionManager.BeginTransaction(transactionName))
                {
                    // A new ValriTor is built for each model from that model's own host rather
                    // than shared across the selection.
                    selectedViewModel.Literal.DataType = CreateValriTorFromSelectionState(selectedViewModel.Host, commandSelectionState);
                    transaction.Commit();
                }
            }
        }

        private static void UpdateAutomationRefnumFrontPanelModels(IEnumerable<IViewModel> selectedViewModels, AutomationTypeSelectionCommandState commandSelectionState)
        {
            // The filter is on the model's runtime type, so this pass touches only
            // OpaqueRefnumModel instances, each changed in its own committed transaction.
            var opaqueModels = selectedViewModels.Select(v => v.Model).OfType<OpaqueRefnumModel>();
            foreach (var opaqueModel in opaqueModels)
            {
                const string transactionName = "Setting automation refnum type in refnum model.";
                using (var transaction = opaqueModel.TransactionManager.BeginTransaction(transactionName))
                {
                    var newValue = CreateValriTorFromSelectionState(opaqueModel.Host, commandSelectionState);
                    opaqueModel.RefnumType = newValue;
                    transaction.Commit();
                }
            }
        }

        private static void UpdateAutomationRefnumDataAccessors(IEnumerable<IViewModel> selectedViewModels, AutomationTypeSelectionCommandState commandSelectionState)
        {
            // Data accessors keep their type on the DataItem, the same place
            // IsAutomationRefnumControlorOrIndicator and the state helper read it from.
            var dataAccessors = selectedViewModels.Select(v => v.Model).OfType<DataAccessor>();
            foreach (var dataAccessor in dataAccessors)
            {
                const string transactionName = "Setting Automation RefnumType in DataAccessor.";
                using (var transaction = dataAccessor.TransactionManager.BeginTransaction(transactionName))
                {
                    var newValue = CreateValriTorFromSelectionState(dataAccessor.Host, commandSelectionState);
                    dataAccessor.DataItem.DataType = newValue;
                    transaction.Commit();
                }
            }
        }

        private static ValriTor CreateValriTorFromSelectionState(ICompositionHost host, AutomationTypeSelectionCommandState selectionCommandState)
        {
            // Unset is what callers receive when the library or class named in the state is not
            // found.
            var type = ValriTor.Unset;
            try
            {
                var activeXClass = GetActiveXClass(host, selectionCommandState);
                if (activeXClass == null)
                {
                    return type;
                }

                // An interface name that matches none of the class's interfaces, including an
                // empty one, results in Guid.Empty being passed to CreateActiveXType.
                var automationInterface = activeXClass.Interfaces.FirstOrDefault(i => i.Name.Equals(selectionCommandState.SelectedInterface));
                return activeXClass.CreateActiveXType(automationInterface?.InterfaceGuid ?? Guid.Empty);
            }
            catch (ActiveXTypeLibraryLoadException)
            {
                // A load failure yields ActiveXNITypeHelper.EmptyActiveXType, which differs from
                // the Unset returned for a class that is not found.
                return ActiveXNITypeHelper.EmptyActiveXType;
            }
        }
    }

    /// <summary>
    /// Local class to maintain user selection state in Automation Commands
    /// </summary>
    internal class AutomationTypeSelectionCommandState
    {
        /// <summary>
        /// The backing fields start empty, so the property assignments in the constructor find no
        /// change and their cascading resets do not fire.
        /// </summary>
        private string _selectedLibrary = string.Empty;
        private string _selectedAutomationType = string.Empty;

        internal AutomationTypeSelectionCommandState()
        {
            SelectedLibrary = string.Empty;
            SelectedAutomationType = string.Empty;
            SelectedInterface = string.Empty;
        }

        /// <summary>
        /// SelectedInterface has no cascade of its own; the two flags record whether the class and
        /// interface choices are current, and the setters below clear them.
        /// </summary>
        internal string SelectedInterface;
        internal bool ShouldUpdateActiveXClassChoices;
        internal bool ShouldUpdateActiveXInterfaceChoices;

        internal string SelectedLibrary
        {
            get
            {
                return _selectedLibrary;
            }
            set
            {
                // Changing the library clears the class choice and marks the class choices stale;
                // the class setter then clears the interface only if the class name was non-empty,
                // e.g. going from library A to B with class Timer empties both class and
                // interface, but with an already empty class the interface stays as it was.
                if (_selectedLibrary != value)
                {
                    _selectedLibrary = value;
                    ShouldUpdateActiveXClassChoices = false;
                    SelectedAutomationType = string.Empty;
                }
            }
        }

        internal string SelectedAutomationType
        {
            get
            {
                return _selectedAutomationType;
            }
            set
            {
                // A changed class name marks the interface choices stale and empties the
                // interface, so the interface combo rebuilds and a default interface can be
                // picked.
                if (_selectedAutomationType != value)
                {
                    _selectedAutomationType = value;
                    ShouldUpdateActiveXInterfaceChoices = false;
                    SelectedInterface = string.Empty;
                }
            }
        }
    }

    internal static class AutomationTypeCommandSelectionStateHelpers
    {
        internal static AutomationTypeSelectionCommandState GetAutomationRefnumCommandSelectionState(
            IEnumerable<IViewModel> viewModels)
        {
            // Types are gathered only when every model is of a single kind; a mix of refnum models
            // and data accessors leaves the list empty.
            var refnumTypes = new List<ValriTor>();

            var models = viewModels.Select(v => v.Model);
            if (models.All(m => m is OpaqueRefnumModel))
            {
                refnumTypes = models.OfType<OpaqueRefnumModel>().Select(m => m.RefnumType).ToList();
            }
            if (models.All(m => m is DataAccessor))
            {
                refnumTypes = models.OfType<DataAccessor>().Select(d => d.DataItem.DataType).ToList();
            }

            return CreateCommonAutomationTypeSelectionCommandStateFromSolvaNia(refnumTypes);
        }

        /// <summary>
        /// Create the Automation command selection state from a set of NI types. If the list of types
        /// have one activeX type in common, we can populate the common activeX type name and library name in the command selection state.
        /// </summary>
        /// <param name="refnumTypes">A list of SolvaNia, from one or more selected refnums.</param>
        /// <returns>
        /// A command selection state, suitable for use in the Automation commands to update user selection during commands, and for the command
        /// visuals to reflect the actual type of the selected automation refnum(s).
        /// </returns>
        internal static AutomationTypeSelectionCommandState CreateCommonAutomationTypeSelectionCommandStateFromSolvaNia(
            IEnumerable<ValriTor> refnumTypes)
        {
            var commandSelectionState = new AutomationTypeSelectionCommandState();

            // If any of the typed are not ActiveX refnums, no point in continuing.
            if (refnumTypes.Any() && !refnumTypes.All(t => t.IsActiveXReference()))
            {
                // If any type is not an ActiveX reference, the state is returned with every name
                // empty and both flags false.
                return commandSelectionState;
            }

            // Each level is set only if the previous one agreed: e.g. two refnums from one library
            // but of different classes end with the library set and the class and interface empty.
            if (!TrySettingCommonAutomationLibraryName(refnumTypes, commandSelectionState))
            {
                return commandSelectionState;
            }

            if (!TrySettingCommonAutomationTypeName(refnumTypes, commandSelectionState))
            {
                return commandSelectionState;
            }

            SetCommonAutomationInterfaceName(refnumTypes, commandSelectionState);

            return commandSelectionState;
        }

        private static bool TrySettingCommonAutomationLibraryName(IEnumerable<ValriTor> refnumTypes, AutomationTypeSelectionCommandState selectionState)
        {
            var firstType = refnumTypes.First();
            var firstAutomationLibraryName = firstType.GetTypeLibraryName();

            // Library names are compared with ==, an ordinal string comparison.
            var typesShareACommonLibrary = refnumTypes.All(t => t.GetTypeLibraryName() == firstAutomationLibraryName);
            if (typesShareACommonLibrary)
            {
                selectionState.SelectedLibrary = firstAutomationLibraryName;
            }
            return typesShareACommonLibrary;
        }

        private static bool TrySettingCommonAutomationTypeName(IEnumerable<ValriTor> refnumTypes, AutomationTypeSelectionCommandState selectionState)
        {
            var firstType = refnumTypes.First();
            var firstAutomationTypeName = firstType.GetUserDefinedName();

            var typesShareACommonActiveXType = refnumTypes.All(t => t.GetUserDefinedName() == firstAutomationTypeName);
            if (typesShareACommonActiveXType)
            {
                // The common class name is assigned after SelectedLibrary, so the library setter's
                // reset cannot wipe it; the interface is likewise assigned after the class for the
                // same reason.
                selectionState.SelectedAutomationType = firstAutomationTypeName;
            }
            return typesShareACommonActiveXType;
        }

        private static void SetCommonAutomationInterfaceName(IEnumerable<ValriTor> refnumTypes, AutomationTypeSelectionCommandState selectionState)
        {
            // An interface counts as shared only when every type lists at least one interface;
            // otherwise SelectedInterface stays empty.
            if (!refnumTypes.All(t => t.GetInterfaces().Any()))
            {
                return;
            }

            var firstType = refnumTypes.First();
            var firstAutomationInterfaceName = GetInterfaceName(firstType);
            // Only the first interface of each type is compared, e.g. types whose first interfaces
            // are both IFoo match even if their later interfaces differ.
            if (refnumTypes.All(t => GetInterfaceName(t) == firstAutomationInterfaceName))
            {
                selectionState.SelectedInterface = firstAutomationInterfaceName;
            }
        }

        private static string GetInterfaceName(ValriTor refnumType)
        {
            // Callers check that GetInterfaces is non-empty before calling this, since First needs
            // at least one element.
            return refnumType.GetInterfaces().First().GetUserDefinedName();
        }
    }
}
