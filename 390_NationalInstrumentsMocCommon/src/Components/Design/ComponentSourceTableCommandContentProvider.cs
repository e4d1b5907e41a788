/*
 * Defines the static shell commands behind the component source table: the name and type cells,
 * the export, top-level and always-include check boxes, a fully qualified name display, and two
 * labelled commands. The can-execute handlers do more than enable or disable. They also write the
 * current text or check state into the command parameter, so the table shows the value of the
 * selected rows. The toggle handlers read that check state back and apply it to each eligible
 * selected row inside one transaction on the ComponentDefinition passed as the parameter's value.
 * The three toggles share one helper that merges the check state across the whole selection.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Components.Resources;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Holds no mutable state: every command is a static readonly field built once, and its
    /// delegates receive the selection, host and edit site on each call.
    /// </summary>
    static internal class ComponentSourceTableCommandContentProvider
    {
        /// <summary>
        /// Each command's UniqueId is this prefix plus its field name through nameof, so renaming a
        /// field also changes the id the shell sees for that command.
        /// </summary>
        private static readonly string _componentSourceTableCommandContentProviderUniqueIdPrefix = ComponentCommands.ComponentEditorUniqueIdPrefix + "ComponentSourceTableCommandContentProvider.";

        public static readonly ICommandEx ItemNameCommand = new ShellSelectionRelayCommand(ExecuteItemName, CanExecuteItemName)
        {
            LabelTitle = LocalizedStrings.ComponentItem_ConfigurationHeader_Name,
            UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(ItemNameCommand),
        };

        /// <summary>
        /// Has no execute delegate, so the type cell is read-only; only its can-execute handler
        /// runs, and that handler fills in the displayed text.
        /// </summary>
        public static readonly ICommandEx ItemTypeCommand = new ShellSelectionRelayCommand(null, CanExecuteItemType)
        {
            LabelTitle = LocalizedStrings.ComponentItem_ConfigurationHeader_Type,
            UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(ItemTypeCommand),
        };

        /// <summary>
        /// Neither this command nor the details command below is given execute or can-execute
        /// delegates; they carry only a label and an id.
        /// </summary>
        public static readonly ICommandEx ComponentItemBuildOptionsCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.Commands_BuildOptionsGroup,
            UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(ComponentItemBuildOptionsCommand),
        };

        public static readonly ICommandEx ComponentItemDetailsCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.Commands_DetailsGroup,
            UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(ComponentItemDetailsCommand)
        };

        public static readonly ICommandEx SetExportCommand = new ShellSelectionRelayCommand(HandleSetExport, CanSetExport)
        {
            LabelTitle = LocalizedStrings.Commands_Export,
            UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(SetExportCommand),
        };

        public static readonly ICommandEx SetTopLevelCommand = new ShellSelectionRelayCommand(HandleSetTopLevel, CanSetTopLevel)
        {
            LabelTitle = LocalizedStrings.Commands_TopLevel,
            UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(SetTopLevelCommand),
        };

        public static readonly ICommandEx SetAlwaysIncludeCommand = new ShellSelectionRelayCommand(HandleSetAlwaysInclude, CanSetAlwaysInclude)
        {
            LabelTitle = LocalizedStrings.Commands_AlwaysInclude,
            UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(SetAlwaysIncludeCommand),
        };

        /// <summary>
        /// Display-only like the type command: the execute delegate is null, and the shared
        /// CanExecute handler supplies the text.
        /// </summary>
        public static readonly ICommandEx FullyQualifiedNamespaceCommand = new ShellSelectionRelayCommand(null, CanExecute)
        {
            LabelTitle = LocalizedStrings.Commands_DisplayFullyQualifiedName,
            UniqueId = _componentSourceTableCommandContentProviderUniqueIdPrefix + nameof(FullyQualifiedNamespaceCommand),
        };

        /// <summary>
        /// Renames the envoy of the first source-table row in the selection, using the text the
        /// user entered in the parameter; further selected rows are ignored.
        /// </summary>
        private static void ExecuteItemName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var row = selection.OfType<ComponentSourceTableRowViewModel>().FirstOrDefault()?.ComponentItemRowContent;
            // Covers both an empty selection and a first row whose row content is null, because
            // the null-conditional chain on the line above yields null in either case.
            if (row is null)
            {
                return;
            }

            // The rename is started but not awaited, so this method returns before the rename
            // finishes.
            AsyncHelpers.IgnoreAwait(row.HandleEnvoyRenameOnCellValueSetAsync(TextCommandParameter.GetText(parameter)));
        }

        /// <summary>
        /// Enabled only when the first row has a component definition whose document is not locked;
        /// on success it also preloads the cell text with the envoy's current display name.
        /// </summary>
        private static bool CanExecuteItemName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var firstRow = selection.OfType<ComponentSourceTableRowViewModel>().FirstOrDefault();
            var componentDefinition = firstRow?.ComponentDefinition;
            if (componentDefinition is null || componentDefinition.IsDocumentLocked())
            {
                return false;
            }

            var envoy = firstRow.EnvoyForRow;
            // A row without an envoy still enables the command, but the parameter text is left as
            // it was.
            if(envoy is not null)
            {
                // The root namespace is recognised by reference identity, and
                // GetDisplayNameForEnvoy receives that flag, so the root may be shown differently
                // from other namespaces.
                var isRootNamespace = ReferenceEquals(firstRow.ComponentDefinition?.RootNamespace, envoy);
                TextCommandParameter.SetText(parameter, ComponentItemRowContent.GetDisplayNameForEnvoy(envoy, isRootNamespace));
            }

            return true;
        }

        /// <summary>
        /// Returns false only when no source-table row is selected; otherwise it is enabled and
        /// sets the type text when it can find one.
        /// </summary>
        private static bool CanExecuteItemType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var firstRow = selection.OfType<ComponentSourceTableRowViewModel>().FirstOrDefault();
            if (firstRow is null)
            {
                return false;
            }

            // Namespace and support-file rows get fixed localized labels; only other rows look up
            // a file type through the envoy's host.
            if (firstRow is NamespaceRowViewModel)
            {
                TextCommandParameter.SetText(parameter, LocalizedStrings.ComponentItem_ConfigurationHeader_NamespaceType);
            }
            else if (firstRow is SupportFileRowViewModel)
            {
                TextCommandParameter.SetText(parameter, LocalizedStrings.ComponentItem_ConfigurationHeader_SupportFileType);
            }
            else
            {
                var envoy = firstRow.EnvoyForRow;
                var fileTypeInfo = envoy?.Host.GetSharedExportedValue<IFileTypeManager>()?.GetFileTypeInfo(envoy);
                // When there is no envoy, no file type manager or no type info, the text is not
                // set but the method still returns true.
                if (fileTypeInfo is not null)
                {
                    TextCommandParameter.SetText(parameter, fileTypeInfo.Name);
                }
            }
            return true;
        }

        /// <summary>
        /// parameter.Parameter must be a ComponentDefinition; the direct cast throws
        /// InvalidCastException for any other type.
        /// </summary>
        private static void HandleSetExport(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var componentDefinition = (ComponentDefinition)parameter.Parameter;
            var rows = selection.OfType<ComponentSourceTableRowViewModel>();
            // All selected rows are changed under one transaction, which is committed only after
            // the loop has finished.
            using (var transaction = componentDefinition.TransactionManager.BeginTransaction("Setting exported"))
            {
                foreach (var row in rows)
                {
                    // Rows that cannot be exported are skipped silently, so a mixed selection
                    // changes only the eligible rows.
                    if (row.ComponentItemRowContent.CanBeExported)
                    {
                        // The check state comes from the parameter, is the same for every row and
                        // defaults to false when none is set.
                        var isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, defaultValue: false);
                        var item = row.ComponentItemRowContent;
                        item.DataSource.InEditConfiguration.SetExported(item.EnvoyForRow, isChecked);
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns false for an empty selection. Otherwise it takes the export column from the
        /// first row's data source and uses it for every selected row, so all rows are assumed to
        /// share that data source.
        /// </summary>
        private static bool CanSetExport(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var rows = selection.OfType<ComponentSourceTableRowViewModel>().ToList();
            if (rows.IsEmpty())
            {
                return false;
            }

            var first = rows.First().ComponentItemRowContent;
            return CanSetComponentItemProperty(parameter, selection, first.DataSource.ExportColumnDescriptor.Column);
        }

        /// <summary>
        /// Same pattern as the export handler: one transaction, skips rows that cannot be
        /// top-level, and applies the parameter's check state, defaulting to false.
        /// </summary>
        private static void HandleSetTopLevel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var componentDefinition = (ComponentDefinition)parameter.Parameter;
            var rows = selection.OfType<ComponentSourceTableRowViewModel>();
            using (var transaction = componentDefinition.TransactionManager.BeginTransaction("Setting top level"))
            {
                foreach (var row in rows)
                {
                    if (row.ComponentItemRowContent.CanBeTopLevel)
                    {
                        var isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, defaultValue: false);
                        var item = row.ComponentItemRowContent;
                        item.DataSource.InEditConfiguration.SetTopLevel(item.EnvoyForRow, isChecked);
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns false for an empty selection. Otherwise it checks the whole selection against
        /// the top-level column taken from the first row's data source.
        /// </summary>
        private static bool CanSetTopLevel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var rows = selection.OfType<ComponentSourceTableRowViewModel>().ToList();
            if (rows.IsEmpty())
            {
                return false;
            }

            var first = rows.First().ComponentItemRowContent;
            return CanSetComponentItemProperty(parameter, selection, first.DataSource.TopLevelColumnDescriptor.Column);
        }

        /// <summary>
        /// Same pattern as the export handler: one transaction, skips rows that cannot be
        /// always-included, and applies the parameter's check state, defaulting to false.
        /// </summary>
        private static void HandleSetAlwaysInclude(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var componentDefinition = (ComponentDefinition)parameter.Parameter;
            var rows = selection.OfType<ComponentSourceTableRowViewModel>();
            using (var transaction = componentDefinition.TransactionManager.BeginTransaction("Setting always include"))
            {
                foreach (var row in rows)
                {
                    if (row.ComponentItemRowContent.CanBeAlwaysIncluded)
                    {
                        var isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, defaultValue: false);
                        var item = row.ComponentItemRowContent;
                        item.DataSource.InEditConfiguration.SetAlwaysInclude(item.EnvoyForRow, isChecked);
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns false for an empty selection. Otherwise it checks the whole selection against
        /// the always-include column taken from the first row's data source.
        /// </summary>
        private static bool CanSetAlwaysInclude(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var rows = selection.OfType<ComponentSourceTableRowViewModel>().ToList();
            if (rows.IsEmpty())
            {
                return false;
            }

            var first = rows.First().ComponentItemRowContent;
            return CanSetComponentItemProperty(parameter, selection, first.DataSource.AlwaysIncludeColumnDescriptor.Column);
        }

        /// <summary>
        /// Merges a boolean column across the selection into one check state and an enabled flag.
        /// It uses the as cast, unlike the handlers, so a missing or wrong parameter value disables
        /// the command instead of throwing.
        /// </summary>
        private static bool CanSetComponentItemProperty(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Controls.Tables.Model.IDataColumn column)
        {
            var componentDefinition = parameter.Parameter as ComponentDefinition;
            var rows = selection.OfType<ComponentSourceTableRowViewModel>().ToList();
            if (rows.IsEmpty() || componentDefinition is null)
            {
                return false;
            }

            if (componentDefinition.IsDocumentLocked())
            {
                return false;
            }

            // For one row, a true value gives checked and enabled, false gives unchecked and
            // enabled, and null gives unchecked but disabled.
            if (rows.HasExactly(1))
            {            
                // Each cell value is unboxed to bool?, so a column that returns anything other
                // than a bool or null throws InvalidCastException.
                var selectedRow = (bool?)rows.First().RowContent.GetValue(column);
                CheckableCommandParameter.SetChecked(parameter, selectedRow ?? false);
                return selectedRow is not null;
            }

            // Distinct leaves at most three values: true, false and null. Selections of {true,
            // true} or {false, false} collapse to one value and act like a single row.
            var booleanValues = rows.Select(vm => (bool?)vm.RowContent.GetValue(column)).Distinct().ToList();
            // When every row is null the single distinct value is null, so the check box is
            // cleared and the command is disabled, as in the one-row case.
            if(booleanValues.HasExactly(1))
            {
                var boolean = booleanValues.First();
                CheckableCommandParameter.SetChecked(parameter, boolean ?? false);
                return boolean is not null;
            }

            // Mixed selection. For { true, false } there are two non-null values, so the check
            // state is null (indeterminate). For { true, null } or { null, true } there is only
            // one non-null value, so the state is that non-null value. The
            // command stays enabled in both cases.
            var checkedValues = booleanValues.Where(b => b.HasValue).Select(b => b.Value).Distinct().ToList();
            CheckableCommandParameter.SetChecked(parameter,
                checkedValues.HasExactly(1) ? (bool?)checkedValues.First() : null);
            return true;
        }

        /// <summary>
        /// Always enables the command. It sets the text only when the component definition is
        /// rooted and exactly one source-table row is selected; otherwise the text keeps whatever
        /// value it had.
        /// </summary>
        private static bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // A direct cast, so a parameter value that is not a ComponentDefinition throws
            // InvalidCastException here.
            var componentDefinition = (ComponentDefinition)parameter.Parameter;

            if (componentDefinition.Rooted)
            {
                var selected = selection.OfType<ComponentSourceTableRowViewModel>().ToList();

                if (selected.HasExactly(1))
                {
                    Envoy envoy = selected.First().EnvoyForRow;

                    // The text is the envoy's dependency name relative to its context, converted
                    // to its user-visible form.
                    TextCommandParameter.SetText(parameter,
                        envoy.MakeRelativeDependencyName().ToUserVisibleString());
                }
            }

            return true;
        }
    }
}
