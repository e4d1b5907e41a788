/*
 * Builds three combo-box commands that let a user pick an automation library, then a class in that
 * library, then an interface of that class, for selected ActiveX refnum literals, controls and
 * indicators. AddConfigurationPaneContentForAutomationRefnum adds all three to the configuration
 * pane, and each carries the same AutomationTypeSelectionCommandState, so a choice made in one
 * combo is seen by the other two. Each command has an update callback that fills its choices from
 * the shared ActiveXLibraryManager. It also has a selection-changed callback that stores the new
 * pick in the shared state. Any real change fills in a default class and interface, then rewrites
 * the data type of every matching selected item, one transaction per item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using QTransaction = NationalInstruments.SourceModel.IActiveTransaction;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Provides the <see cref="ShellSelectionCommand"/>s used by the automation refnum literal.
	/// </summary>
	public static class AutomationTypeSelectionCommands
	{
		/// <summary>
		/// The Combo command for automation libraries.
		/// </summary>
		public static readonly ICommandEx AutomationLibrariesComboCommand = new ShellSelectionRelayCommand(AutomationLibrariesSelectionChanged,
			UpdateAutomationLibrariesComboChoices)
		{
			UniqueId = nameof(AutomationLibrariesComboCommand),
			LabelTitle = LocalizedStrings.AutomationRefnumLiteralViewModel_AutomationLibrariesComboCommandName,
			UIType = "comboBox"
		};

		/// <summary>
		/// The Combo command for automation types.
		/// </summary>
		public static readonly ICommandEx AutomationTypesComboCommand = new ShellSelectionRelayCommand(AutomationTypesSelectionChanged,
			UpdateAutomationTypesComboChoices)
		{
			UniqueId = nameof(AutomationTypesComboCommand),
			LabelTitle = LocalizedStrings.AutomationRefnumLiteralViewModel_AutomationTypesComboCommandName,
			UIType = "comboBox"
		};

		/// <summary>
		/// The Combo command for automation interface types.
		/// </summary>
		public static readonly ICommandEx AutomationTypesInterfaceComboCommand = new ShellSelectionRelayCommand(AutomationInterfaceTypesSelectionChanged,
			UpdateAutomationInterfaceTypesComboChoices)
		{
			UniqueId = "AutomationInterfaceTypesComboCommand",
			LabelTitle = LocalizedStrings.AutomationRefnumLiteralViewModel_AutomationInterfaceTypesComboCommandName,
			UIType = "comboBox"
		};

		/// <summary>
		/// Adds a <see cref="IConfigurationPaneContent"/> to the passed in <see cref="ICommandPresentationContext"/> if it meets the requirements for
		/// automation refnums.
		/// </summary>
		/// <param name="context">The context associated with the selection.</param>
		public static void AddConfigurationPaneContentForAutomationRefnum(ICommandPresentationContext context)
		{
			// Content is added only when the selection is non-empty and every item in it is an
			// ActiveX refnum, so a mixed selection gets no automation combos at all.
			if (ShouldAddAutomationRefnumContent(context.Selection))
			{
				using (context.AddConfigurationPaneContent())
				using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
				{
					// One state object is built from the selection and handed to all three
					// commands. This is how the class and interface combos learn which library and
					// class were picked.
					var commandSelectionState = AutomationTypeCommandSelectionStateHelpers.GetAutomationRefnumCommandSelectionState(context.Selection);
					context.Add(AutomationLibrariesComboCommand.SetParameter(commandSelectionState));
					context.Add(AutomationTypesComboCommand.SetParameter(commandSelectionState));
					context.Add(AutomationTypesInterfaceComboCommand.SetParameter(commandSelectionState));
				}
			}
		}

		private static bool ShouldAddAutomationRefnumContent(IEnumerable<IViewModel> selection)
		{
			return selection.AllAndNotEmpty(IsAutomationRefnumControlorOrIndicator);
		}

		private static bool IsAutomationRefnumControlorOrIndicator(IViewModel viewModel)
		{
			// Two model shapes qualify: an OpaqueRefnumModel whose refnum type is ActiveX, or a
			// DataAccessor whose data item type is ActiveX. Any other model makes the whole
			// selection fail the check.
			var model = viewModel.Model;
			var refnumModel = model as OpaqueRefnumModel;
			if (refnumModel != null && refnumModel.RefnumType.IsActiveXRefnum())
			{
				return true;
			}
			var dataAccessor = model as DataAccessor;
			return dataAccessor != null && dataAccessor.DataItem.DataType.IsActiveXRefnum();
		}

		private static void AutomationLibrariesSelectionChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var libraryComboCommand = parameter as ChoiceCommandParameter;
			var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;

			// Both casts must succeed. A parameter that is not a choice parameter, or that carries
			// no selection state, is ignored.
			if (libraryComboCommand == null || commandSelectionState == null)
			{
				return;
			}

			var selectedLibrary = libraryComboCommand.Value.ToString();

			// When the selection is empty or its first item is null, the picked library is not
			// stored, and the state keeps its previous library.
			if (selection.FirstOrDefault() == null)
			{
				return;
			}

			// Only a real change of library is stored and pushed to the models. Picking the name
			// that is already selected opens no transactions.
			if (commandSelectionState.SelectedLibrary != selectedLibrary)
			{
				commandSelectionState.SelectedLibrary = selectedLibrary;
				UpdateModelStateFromUserSelection(host, selection, commandSelectionState);
			}
		}

		private static bool UpdateAutomationLibrariesComboChoices(ICommandParameter parameter, IEnumerable<IViewModel> selection,
			ICompositionHost host, DocumentEditSite site)
		{
			var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;
			var automationLibrariesComboCommand = parameter as ChoiceCommandParameter;
			var automationLibraryManager = host.GetSharedExportedValue<ActiveXLibraryManager>();

			// all commands will try updating their choices.  activeXLibraryParameter is the first selection combobox, we
			// don't want to update it's choices because it doesn't really change and a recalculate step
			// would cause its popup to close.
			if (automationLibrariesComboCommand == null || automationLibrariesComboCommand.Choices != null)
			{
				return true;
			}

			// Choices are filled only on the first pass, while Choices is still null. Every
			// library known to the manager is listed, and its name is used as both the label and
			// the value.
			var libraryChoices = automationLibraryManager.Libraries
				.Select(l => new ChoiceCommandParameterChoice(l.Name, (ImageSource)null, l.Name));

			automationLibrariesComboCommand.Choices = libraryChoices;
			// The chosen item and the current value both come from the state. When the parameter
			// carries no state, both are set to null.
			ChoiceCommandParameter.SetChosen(parameter, commandSelectionState?.SelectedLibrary);
			ValueCommandParameter.SetValue(parameter, commandSelectionState?.SelectedLibrary);
			return true;
		}

		private static void AutomationTypesSelectionChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;
			var activexTypeComboCommand = parameter as ChoiceCommandParameter;
			if (activexTypeComboCommand == null || commandSelectionState == null)
			{
				return;
			}

			var selectedActiveXType = activexTypeComboCommand.Value.ToString();

			// As with the library combo, picking the class that is already selected writes nothing
			// to the models.
			if (commandSelectionState.SelectedAutomationType != selectedActiveXType)
			{
				commandSelectionState.SelectedAutomationType = selectedActiveXType;
				UpdateModelStateFromUserSelection(host, selection, commandSelectionState);
			}
		}

		private static bool UpdateAutomationTypesComboChoices(ICommandParameter parameter, IEnumerable<IViewModel> selection,
			ICompositionHost host, DocumentEditSite site)
		{
			var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;
			var activeXTypeComboCommand = parameter as ChoiceCommandParameter;

			// Unlike the library combo's update, this update returns false when the state or the
			// choice parameter is missing.
			if (commandSelectionState == null ||
				activeXTypeComboCommand == null)
			{
				return false;
			}

			//if the selection hasn't changed so we don't have a backing activeXLibrary, we don't update the choices.
			if (commandSelectionState.ShouldUpdateActiveXClassChoices &&
				activeXTypeComboCommand.Choices != null)
			{
				//need to set chosen when the command isn't supposed to update its choices since the choose will be cleared when the context copies otherwise.
				ChoiceCommandParameter.SetChosen(activeXTypeComboCommand, commandSelectionState.SelectedAutomationType);
				return true;
			}

			// The classes are looked up under the library named in the state. An unknown library
			// leaves classes null, so the method returns false and leaves the choices unchanged.
			var library = GetActiveXLibrary(host, commandSelectionState);
			var classes = library?.Classes;
			if (classes != null)
			{
				// Classes are sorted by name, the same order GetActiveXClassIfClassNameIsValid
				// uses when it picks a default class. The default therefore matches the first
				// entry in the combo.
				var classChoices = classes.OrderBy(c => c.Name)
					.Select(c => new ChoiceCommandParameterChoice(c.Name, (ImageSource)null, c.Name));

				activeXTypeComboCommand.Choices = classChoices;
				ChoiceCommandParameter.SetChosen(parameter, commandSelectionState.SelectedAutomationType);
				// Setting this flag sends later update passes into the early branch above, where
				// they only re-apply the chosen class and do not rebuild the list.
				commandSelectionState.ShouldUpdateActiveXClassChoices = true;
				return true;
			}
			return false;
		}

		private static void AutomationInterfaceTypesSelectionChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;
			var automationInterfaceTypeComboCommand = parameter as ChoiceCommandParameter;
			if (automationInterfaceTypeComboCommand == null || commandSelectionState == null)
			{
				return;
			}

			var selectedAutomationInterface = automationInterfaceTypeComboCommand.Value.ToString();

			// A changed interface goes through the same default-filling and model rewrite as a
			// changed library or class.
			if (commandSelectionState.SelectedInterface != selectedAutomationInterface)
			{
				commandSelectionState.SelectedInterface = selectedAutomationInterface;
				UpdateModelStateFromUserSelection(host, selection, commandSelectionState);
			}
		}

		private static bool UpdateAutomationInterfaceTypesComboChoices(ICommandParameter parameter, IEnumerable<IViewModel> selection,
			ICompositionHost host, DocumentEditSite site)
		{
			var commandSelectionState = parameter.Parameter as AutomationTypeSelectionCommandState;
			var automationInterfaceTypesCommendCommand = parameter as ChoiceCommandParameter;
			if (commandSelectionState == null ||
			   automationInterfaceTypesCommendCommand == null)
			{
				return false;
			}

			// Once the interface choices have been populated, the flag is true, and every later
			// pass returns true without rebuilding or re-choosing.
			if (commandSelectionState.ShouldUpdateActiveXInterfaceChoices)
			{
				return true;
			}

			return TryPopulateInterfaceChoiceCommands(host, automationInterfaceTypesCommendCommand, commandSelectionState);
		}

		private static bool TryPopulateInterfaceChoiceCommands(ICompositionHost host, ChoiceCommandParameter choiceCommandParameter,
			AutomationTypeSelectionCommandState commandSelectionState)
		{
			// When the class cannot be resolved, or it has no interfaces, the interface combo is
			// hidden and the flag stays false. Later passes then check again.
			if (!SelectedClassHasAnyInterface(host, commandSelectionState))
			{
				choiceCommandParameter.Visible = false;
				return false;
			}

			var activeXClass = GetActiveXClass(host, commandSelectionState);
			if (activeXClass == null)
			{
				return false;
			}

			// Interfaces keep the class's own order and are not sorted, unlike the class list.
			var interfaceChoices = activeXClass.Interfaces
				.Select(i => new ChoiceCommandParameterChoice(i.Name, (ImageSource)null, i.Name));

			choiceCommandParameter.Choices = interfaceChoices;
			var selectedInterface = commandSelectionState.SelectedInterface;
			ChoiceCommandParameter.SetChosen(choiceCommandParameter, selectedInterface);
			commandSelectionState.ShouldUpdateActiveXInterfaceChoices = true;
			choiceCommandParameter.Visible = true;
			return true;
		}

		private static ActiveXLibrary GetActiveXLibrary(ICompositionHost host, AutomationTypeSelectionCommandState commandSelectionState)
		{
			// The library is matched by an exact, case-sensitive string comparison with the name
			// in the state. A null SelectedLibrary matches no library.
			return host.GetSharedExportedValue<ActiveXLibraryManager>().Libraries
				.FirstOrDefault(lib => lib.Name.Equals(commandSelectionState.SelectedLibrary));
		}

		private static ActiveXClass GetActiveXClass(ICompositionHost host, AutomationTypeSelectionCommandState commandSelectionState)
		{
			var library = GetActiveXLibrary(host, commandSelectionState);
			if (library == null)
			{
				return null;
			}

			// The class is matched the same way, by exact name against SelectedAutomationType. The
			// result is null when either the library or the class is not found.
			return library.Classes.FirstOrDefault(c => c.Name.Equals(commandSelectionState.SelectedAutomationType));
		}

		private static bool SelectedClassHasAnyInterface(ICompositionHost host, AutomationTypeSelectionCommandState commandSelectionState)
		{
			var activeXClass = GetActiveXClass(host, commandSelectionState);
			return activeXClass != null && activeXClass.Interfaces.Any();
		}

		private static void UpdateModelStateFromUserSelection(ICompositionHost host, IEnumerable<IViewModel> selectedViewModels, AutomationTypeSelectionCommandState commandSelectionState)
		{
			// Defaults are filled in first so that every ValriTor built below is made from a
			// complete class and interface choice.
			UpdateAutomationCommandStateWithDefaultValues(host, commandSelectionState);
			// Each of the three updates filters the same selection by a different type: literal
			// view models, OpaqueRefnumModel models and DataAccessor models.
			UpdateAutomationRefnumLiterals(selectedViewModels, commandSelectionState);
			UpdateAutomationRefnumFrontPanelModels(selectedViewModels, commandSelectionState);
			UpdateAutomationRefnumDataAccessors(selectedViewModels, commandSelectionState);
		}

		//The activeXClass always needs to be set for the selection state, so grab the first class in the library if no valid class is set.
		//that activeXClass needs to always be valid for the commandSelectionState, so grab the interface from that class if none is set.
		private static void UpdateAutomationCommandStateWithDefaultValues(ICompositionHost host, AutomationTypeSelectionCommandState commandSelectionState)
		{
			// This result is dereferenced without a null check; an empty or unknown class name
			// falls back to the first class in the selected library.
			var activeXClass = GetActiveXClassIfClassNameIsValid(host, commandSelectionState);
			// For example, with classes named B and A and no type chosen, A is stored as the
			// selected type. The combo's pick is then overwritten by the resolved name.
			commandSelectionState.SelectedAutomationType = activeXClass.Name;

			// An interface that is already chosen is kept, even after the class changes. An
			// interface is filled in only when none is set and the class has at least one.
			var classHasAnyInterface = activeXClass.Interfaces.Any();
			if (classHasAnyInterface &&
				string.IsNullOrEmpty(commandSelectionState.SelectedInterface))
			{
				commandSelectionState.SelectedInterface = activeXClass.Interfaces.First().Name;
			}
		}

		//if the className in the commandSelectionState isn't valid, then select the first class in the library.
		private static ActiveXClass GetActiveXClassIfClassNameIsValid(ICompositionHost host, AutomationTypeSelectionCommandState commandSelectionState)
		{
			var library = GetActiveXLibrary(host, commandSelectionState);

			//if no automation type selction has been made, return the first one.
			if (string.IsNullOrEmpty(commandSelectionState.SelectedAutomationType))
			{
				// Sorting first makes the default the alphabetically first class in the library.
				return library.Classes.OrderBy(c => c.Name).First();
			}
			// A stored name that matches no class in the current library, for example after
			// switching libraries, gets the same alphabetical fallback.
			return GetActiveXClass(host, commandSelectionState) ?? library.Classes.OrderBy(c => c.Name).First();
		}

		private static void UpdateAutomationRefnumLiterals(IEnumerable<IViewModel> selectedViewModels, AutomationTypeSelectionCommandState commandSelectionState)
		{
			// Each literal gets its own user transaction, so each literal's type change is
			// committed and undone on its own.
			var literals = selectedViewModels.OfType<AutomationRefnumLiteralViewModel>();
			foreach (var literalViewModel in literals)
			{
				const string undoDescription = "Creating and setting literal data type";
				using (QTransaction transaction = literalViewModel.TransactionManager.BeginTransaction(undoDescription, TransactionPurpose.User))
				{
					// The type is created from each literal's own host. The same state can
					// therefore produce a separate type instance per item.
					var newType = CreateValriTorFromSelectionState(literalViewModel.Host, commandSelectionState);
					literalViewModel.Literal.DataType = newType;
					transaction.Commit();
				}
			}
		}

		private static void UpdateAutomationRefnumFrontPanelModels(IEnumerable<IViewModel> selectedViewModels, AutomationTypeSelectionCommandState commandSelectionState)
		{
			// The selection is projected to its models, so this step reaches refnum controls and
			// indicators. The literals above are reached through their view models instead.
			var opaqueModels = selectedViewModels.Select(v => v.Model).OfType<OpaqueRefnumModel>();
			foreach (var opaqueModel in opaqueModels)
			{
				const string undoDescription = "Setting automation refnum type in refnum model.";
				using (QTransaction transaction = opaqueModel.TransactionManager.BeginTransaction(undoDescription, TransactionPurpose.User))
				{
					var valritor = CreateValriTorFromSelectionState(opaqueModel.Host, commandSelectionState);
					opaqueModel.RefnumType = valritor;
					transaction.Commit();
				}
			}
		}

		private static void UpdateAutomationRefnumDataAccessors(IEnumerable<IViewModel> selectedViewModels, AutomationTypeSelectionCommandState commandSelectionState)
		{
			// Data accessors are handled like refnum models, but the new type goes on the
			// accessor's data item instead of a RefnumType property.
			var dataAccessors = selectedViewModels.Select(v => v.Model).OfType<DataAccessor>();
			foreach (var dataAccessor in dataAccessors)
			{
				const string undoDescription = "Setting Automation RefnumType in DataAccessor.";
				using (QTransaction transaction = dataAccessor.TransactionManager.BeginTransaction(undoDescription, TransactionPurpose.User))
				{
					var valritor = CreateValriTorFromSelectionState(dataAccessor.Host, commandSelectionState);
					dataAccessor.DataItem.DataType = valritor;
					transaction.Commit();
				}
			}
		}

		private static ValriTor CreateValriTorFromSelectionState(ICompositionHost host, AutomationTypeSelectionCommandState selectionCommandState)
		{
			// The method starts from ValriTor.Unset, and only a resolvable class replaces it.
			var valritor = ValriTor.Unset;
			var activeXClass = GetActiveXClass(host, selectionCommandState);
			// An unknown class gives ValriTor.Unset instead of throwing.
			if (activeXClass == null)
			{
				return valritor;
			}

			// The interface is matched by its exact name. When nothing matches, or no interface is
			// chosen, Guid.Empty is passed to CreateActiveXType.
			var activexInterface = activeXClass.Interfaces.FirstOrDefault(i => i.Name.Equals(selectionCommandState.SelectedInterface));

			return activeXClass.CreateActiveXType(activexInterface?.InterfaceGuid ?? Guid.Empty);
		}
	}
}
