/*
 * Supplies the shell commands behind the Component Source table in a component file's
 * configuration pane: the Name and Type cells, the Export, Top Level and Always Include
 * checkboxes, the fully qualified name entry, and two group commands that have no handlers. The
 * can-execute delegates also fill the shared command parameter with the text or checked state the
 * UI shows, so they act as display providers as well as gates. The three checkbox commands share
 * one can-execute helper that merges the selected rows' column values into a single checked state.
 * Their execute handlers write the chosen value to every eligible selected row inside one user
 * transaction on the ComponentDefinition carried by the parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Configuration;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Compiler;
using NationalInstruments.Controls.Industry.Hardware;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Utility;

namespace NationalInstruments.ComponentEditor.Design
{
	/// <summary>
	/// Part used to provide commands that will be displayed on the context menu for Component Source in the configuration pane for Component file.
	/// </summary>
	public static class ComponentSourceTableCommandContentProvider
	{
		/// <summary>
		/// Every command's UniqueId is this prefix plus the command's member name, so the prefix
		/// ends in a dot that separates the class name from the member name.
		/// </summary>
		private static readonly string _componentSourceTableCommandContentProviderUniqueIdPrefix = ComponentCommands.ComponentEditorUniqueIdPrefix + nameof(ComponentSourceTableCommandContentProvider) + ".";

		/// <summary>
		/// The command responsible for handling rename of ComponentSource tables' Name text cells.
		/// </summary>
		public static readonly ICommandEx ItemNameCommand = new ShellSelectionRelayCommand(ExecuteItemName, CanExecuteItemName)
		{
			LabelTitle = LocalizedStrings.ComponentItem_ConfigurationHeader_Name,
			UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(ItemNameCommand)
		};

		/// <summary>
		/// The command responsible for providing text display for the Type column of ComponentSource tables.
		/// </summary>
		public static readonly ICommandEx ItemTypeCommand = new ShellSelectionRelayCommand(null, CanExecuteItemType)
		{
			LabelTitle = LocalizedStrings.ComponentItem_ConfigurationHeader_Type,
			UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(ItemTypeCommand)
		};

		/// <summary>
		/// The command responsible for displaying the container for component item build options in the context menu for Component Source in the configuration pane for Component file.
		/// </summary>
		public static readonly ICommandEx ComponentItemBuildOptionsCommand = new ShellRelayCommand
		{
			LabelTitle = LocalizedStrings.Commands_BuildOptionsGroup,
			UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(ComponentItemBuildOptionsCommand)
		};

		/// <summary>
		/// The command responsible for displaying the container for component item details in the context menu for Component Source in the configuration pane for Component file.
		/// </summary>
		public static readonly ICommandEx ComponentItemDetailsCommand = new ShellRelayCommand
		{
			LabelTitle = LocalizedStrings.Commands_DetailsGroup,
			UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(ComponentItemDetailsCommand)
		};

		/// <summary>
		/// The command responsible for handling export setting for component item rows in a ComponentSource table.
		/// </summary>
		public static readonly ICommandEx SetExportCommand = new ShellSelectionRelayCommand(HandleSetExport, CanSetExport)
		{
			LabelTitle = LocalizedStrings.Commands_Export,
			UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(SetExportCommand)
		};

		/// <summary>
		/// The command responsible for handling top level setting for component item rows in a ComponentSource table.
		/// </summary>
		public static readonly ICommandEx SetTopLevelCommand = new ShellSelectionRelayCommand(HandleSetTopLevel, CanSetTopLevel)
		{
			LabelTitle = LocalizedStrings.Commands_TopLevel,
			UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(SetTopLevelCommand)
		};

		/// <summary>
		/// The command responsible for handling always include setting for component item rows in a ComponentSource table.
		/// </summary>
		public static readonly ICommandEx SetAlwaysIncludeCommand = new ShellSelectionRelayCommand(HandleSetAlwaysInclude, CanSetAlwaysInclude)
		{
			LabelTitle = LocalizedStrings.Commands_AlwaysInclude,
			UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(SetAlwaysIncludeCommand)
		};

		/// <summary>
		/// The command responsible for displaying the fully qualified name in the context menu for Component Source in configuration pane for Component file.
		/// </summary>
		public static readonly ICommandEx FullyQualifiedNamespaceCommand = new ShellSelectionRelayCommand(null, CanExecute)
		{
			LabelTitle = LocalizedStrings.Commands_DisplayFullyQualifiedName,
			UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(FullyQualifiedNamespaceCommand)
		};

		/// <summary>
		/// Renames only the first ComponentSourceTableRowViewModel in the selection and ignores any
		/// further selected rows; the new name is the text the cell editor placed in the parameter.
		/// </summary>
		private static void ExecuteItemName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			ComponentSourceTableRowViewModel componentSourceTableRowViewModel = selection.OfType<ComponentSourceTableRowViewModel>().FirstOrDefault();

			// The pattern fails both when no matching row is selected and when the row's content
			// is not a ComponentItemRowContent; either case ends the rename with no change.
			if (componentSourceTableRowViewModel?.ComponentItemRowContent is not ComponentItemRowContent componentItemRowContent)
			{
				return;
			}

			componentItemRowContent.HandleEnvoyRenameOnCellValueSet(TextCommandParameter.GetText(parameter));
		}

		/// <summary>
		/// Besides deciding whether the Name cell is editable, this seeds the parameter with the
		/// row's current display name, which is the text the cell shows. The method returns false
		/// when the row has no ComponentDefinition or the document is locked.
		/// </summary>
		private static bool CanExecuteItemName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			ComponentSourceTableRowViewModel? componentSourceTableRowViewModel = selection.OfType<ComponentSourceTableRowViewModel>().FirstOrDefault();
			var componentDefinition = componentSourceTableRowViewModel?.ComponentDefinition;
			if (componentDefinition == null || componentDefinition.IsDocumentLocked())
			{
				return false;
			}

			var envoy = componentSourceTableRowViewModel!.EnvoyForRow;
			// A row without an envoy still counts as editable, but no text is written to the
			// parameter for it.
			if (envoy != null)
			{
				// The root namespace row is shown differently from other envoys, so the root check
				// is passed to GetDisplayNameForEnvoy.
				var isRoot = componentSourceTableRowViewModel.ComponentDefinition?.RootNamespace == envoy;
				var displayName = ComponentItemRowContent.GetDisplayNameForEnvoy(envoy, isRoot);
				TextCommandParameter.SetText(parameter, displayName);
			}

			return true;
		}

		/// <summary>
		/// The Type column's command has no execute delegate, so this only produces display text.
		/// Namespace and support file rows get fixed localized labels; other rows take the name
		/// reported by the file type manager.
		/// </summary>
		private static bool CanExecuteItemType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			ComponentSourceTableRowViewModel? componentSourceTableRowViewModel = selection.OfType<ComponentSourceTableRowViewModel>().FirstOrDefault();

			if (componentSourceTableRowViewModel is null)
			{
				return false;
			}

			if (componentSourceTableRowViewModel is NamespaceRowViewModel)
			{
				TextCommandParameter.SetText(parameter, LocalizedStrings.ComponentItem_ConfigurationHeader_NamespaceType);
			}
			else if (componentSourceTableRowViewModel is SupportFileRowViewModel)
			{
				TextCommandParameter.SetText(parameter, LocalizedStrings.ComponentItem_ConfigurationHeader_SupportFileType);
			}
			else
			{
				var envoy = componentSourceTableRowViewModel.EnvoyForRow;
				// The null-conditional chain yields null when the row has no envoy, when the host
				// exports no IFileTypeManager, or when that manager returns null. In each case the
				// text is left unset, but true is still returned.
				IFileTypeInfo? fileTypeInfo = envoy?.Host.GetSharedExportedValue<IFileTypeManager>()?.GetFileTypeInfo(envoy);
				if (fileTypeInfo != null)
				{
					TextCommandParameter.SetText(parameter, fileTypeInfo.Name);
				}
			}

			return true;
		}
		/// <summary>
		/// The cast expects the parameter to carry the ComponentDefinition; CanSetExport returns
		/// false when it does not.
		/// </summary>
		private static void HandleSetExport(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var componentDefinition = (ComponentDefinition)parameter.Parameter!;

			IEnumerable<ComponentSourceTableRowViewModel> componentRows = selection.OfType<ComponentSourceTableRowViewModel>();

			using IActiveTransaction transaction = componentDefinition.TransactionManager.BeginTransaction("Setting exported", TransactionPurpose.User);

			foreach (ComponentSourceTableRowViewModel componentRow in componentRows)
			{
				// Rows whose content cannot be exported are skipped, so a mixed selection changes
				// only the rows that can be exported.
				if (componentRow.ComponentItemRowContent.CanBeExported)
				{
					// The value comes from the parameter's checked state and is the same for every
					// row; when no checked state is present it falls back to false.
					var exported = CheckableCommandParameter.IsCheckedOrDefault(parameter, false);
					var content = componentRow.ComponentItemRowContent;
					content.DataSource.InEditConfiguration.SetExported(content.EnvoyForRow, exported);
				}
			}

			// Committing once after the loop makes all row changes one transaction. If an
			// exception escapes the loop, the using statement disposes the transaction without
			// Commit having been called.
			transaction.Commit();
		}

		private static bool CanSetExport(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetComponentItemProperty(parameter, selection, ComponentItemDataSource.ExportColumnDescriptor.Column);
		}

		/// <summary>
		/// Works like HandleSetExport but applies the checked state as the top level flag, only to
		/// rows whose content allows top level.
		/// </summary>
		private static void HandleSetTopLevel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var componentDefinition = (ComponentDefinition)parameter.Parameter!;

			IEnumerable<ComponentSourceTableRowViewModel> componentRows = selection.OfType<ComponentSourceTableRowViewModel>();

			using IActiveTransaction transaction = componentDefinition.TransactionManager.BeginTransaction("Setting top level", TransactionPurpose.User);

			foreach (ComponentSourceTableRowViewModel componentRow in componentRows)
			{
				if (componentRow.ComponentItemRowContent.CanBeTopLevel)
				{
					var topLevel = CheckableCommandParameter.IsCheckedOrDefault(parameter, false);
					var content = componentRow.ComponentItemRowContent;
					content.DataSource.InEditConfiguration.SetTopLevel(content.EnvoyForRow, topLevel);
				}
			}

			transaction.Commit();
		}

		private static bool CanSetTopLevel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetComponentItemProperty(parameter, selection, ComponentItemDataSource.TopLevelColumnDescriptor.Column);
		}

		/// <summary>
		/// Works like HandleSetExport but applies the checked state as the always include flag,
		/// only to rows whose content allows always include.
		/// </summary>
		private static void HandleSetAlwaysInclude(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var componentDefinition = (ComponentDefinition)parameter.Parameter!;

			IEnumerable<ComponentSourceTableRowViewModel> componentRows = selection.OfType<ComponentSourceTableRowViewModel>();

			using IActiveTransaction transaction = componentDefinition.TransactionManager.BeginTransaction("Setting always include", TransactionPurpose.User);

			foreach (ComponentSourceTableRowViewModel componentRow in componentRows)
			{
				if (componentRow.ComponentItemRowContent.CanBeAlwaysIncluded)
				{
					var alwaysInclude = CheckableCommandParameter.IsCheckedOrDefault(parameter, false);
					var content = componentRow.ComponentItemRowContent;
					content.DataSource.InEditConfiguration.SetAlwaysInclude(content.EnvoyForRow, alwaysInclude);
				}
			}

			transaction.Commit();
		}

		private static bool CanSetAlwaysInclude(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetComponentItemProperty(parameter, selection, ComponentItemDataSource.AlwaysIncludeColumnDescriptor.Column);
		}

		/// <summary>
		/// Reads the given column from each selected row as a nullable bool and turns the values
		/// into a checked state and an enabled flag. A null value means the row has no setting for
		/// that column. It returns false when there are no rows, when the parameter holds no
		/// ComponentDefinition, or when the document is locked.
		/// </summary>
		private static bool CanSetComponentItemProperty(ICommandParameter parameter, IEnumerable<IViewModel> selection, IDataColumn column)
		{
			ComponentDefinition? rootDocument = parameter.Parameter as ComponentDefinition;
			// Materialized once because the list is counted, read from and enumerated again
			// further down.
			var componentRows = selection.OfType<ComponentSourceTableRowViewModel>().ToList();
			if (componentRows.IsEmpty() || rootDocument is null)
			{
				return false;
			}

			if (rootDocument.IsDocumentLocked())
			{
				return false;
			}

			// For a single row the checkbox shows the row's value, with null shown unchecked, and
			// the command is enabled only when the row has a value. For example, a single row
			// whose value is null shows unchecked and the command is disabled.
			if (componentRows.HasExactly(1))
			{
				var property = (bool?)componentRows.First().RowContent.GetValue(column);
				CheckableCommandParameter.SetChecked(parameter, property == true);
				return property.HasValue;
			}

			// Distinct merges the values into one set. For example, selected values true, true and
			// null give {true, null}, so this path does not handle them.
			var properties = componentRows.Select(vm => (bool?)vm.RowContent.GetValue(column)).Distinct().ToList();
			// if all components are set, then return the value shared
			if (properties.HasExactly(1))
			{
				var property = properties.First();
				CheckableCommandParameter.SetChecked(parameter, property == true);
				return property.HasValue;
			}

			// Drops nulls before deciding. In the example {true, null} this leaves {true}, so the
			// box shows checked. Values {true, false} leave two entries, so the checked state is
			// null, which is the indeterminate state. In both cases the command stays enabled.
			var setProperties = properties.Where(b => b.HasValue).Select(b => b!.Value).Distinct().ToList();
			CheckableCommandParameter.SetChecked(parameter, setProperties.HasExactly(1) ? setProperties.First() : default(bool?));
			return true;
		}

		/// <summary>
		/// Fills the parameter with the row's dependency name only when the document is rooted and
		/// exactly one row is selected; otherwise the text is left as it was. It always returns
		/// true.
		/// </summary>
		private static bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			ComponentDefinition? rootDocument = (ComponentDefinition?)parameter.Parameter;
			if (rootDocument.Rooted)
			{
				var componentRows = selection.OfType<ComponentSourceTableRowViewModel>().ToList();
				if (componentRows.HasExactly(1))
				{
					Envoy envoy = componentRows.First().EnvoyForRow!;
					// The row's envoy is turned into a name relative to its dependency and then
					// into the string shown to the user.
					TextCommandParameter.SetText(parameter, envoy.MakeRelativeDependencyName().ToUserVisibleString());
				}
			}

			return true;
		}
	}
}
