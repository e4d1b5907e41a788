/*
 * Defines the shell commands for a system diagram resource. Three checkbox commands toggle boolean
 * resource symbols (remote writes, deterministic access and timestamps). One command switches an
 * array data type between fixed and variable size, and one copies a data element's current value
 * into the resource's initial value. Each static class builds one ShellSelectionRelayCommand in
 * its static constructor, pairing a CanHandle method with a Handle method. CanHandle runs against
 * the current selection and sets visibility, checked state and label. Handle writes through the
 * system model facade inside a transaction. TagCopyValueCommandParameter carries the element,
 * type, source envoy and shared ContextStatesParameter into both copy-value methods.
 */
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
	/// <summary>
	/// Immutable bundle placed in parameter.Parameter for the copy-value command.
	/// CanHandleCopyValue may swap it for a reduced instance built by the two-argument constructor,
	/// which holds only DataType and ContextStatesParameter.
	/// </summary>
	internal class TagCopyValueCommandParameter
	{
		/// <summary>
		/// Only carried into the replacement instances built by CanHandleCopyValue. HandleCopyValue
		/// reads the target type from the process's DataType symbol instead.
		/// </summary>
		public NationalInstruments.DataTypes.ValriTor DataType
		{
			get;
		}

		/// <summary>
		/// Compared by reference with the content's current initial-value source to decide whether
		/// this menu item shows as checked.
		/// </summary>
		public NationalInstruments.SourceModel.Envoys.Envoy DataElementEnvoy
		{
			get;
		}

		/// <summary>
		/// Element whose value is copied. When it is null, HandleCopyValue returns without writing
		/// and CanHandleCopyValue returns false, so the item is disabled.
		/// </summary>
		public NationalInstruments.DataManagement.SourceModel.IDataElement DataElement
		{
			get;
		}

		/// <summary>
		/// Shared object whose ActiveDataElement is read and then overwritten on each
		/// CanHandleCopyValue pass for the checked item.
		/// </summary>
		public NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design.ContextStatesParameter ContextStatesParameter
		{
			get;
		}

		public TagCopyValueCommandParameter(NationalInstruments.DataManagement.SourceModel.IDataElement dataElement, NationalInstruments.DataTypes.ValriTor dataType, NationalInstruments.SourceModel.Envoys.Envoy dataElementEnvoy, NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design.ContextStatesParameter contextStatesParameter)
		{
			DataElement = dataElement;
			DataType = dataType;
			DataElementEnvoy = dataElementEnvoy;
			ContextStatesParameter = contextStatesParameter;
		}

		/// <summary>
		/// Leaves DataElement null, so a parameter built this way can show a checked state but can
		/// never enable or run the copy.
		/// </summary>
		public TagCopyValueCommandParameter(NationalInstruments.DataTypes.ValriTor dataType, NationalInstruments.SourceModel.Envoys.Envoy dataElementEnvoy, NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design.ContextStatesParameter contextStatesParameter)
			: this((NationalInstruments.DataManagement.SourceModel.IDataElement)null, dataType, dataElementEnvoy, contextStatesParameter)
		{
		}

		/// <summary>
		/// Leaves both DataElement and DataElementEnvoy null. The checked test then holds only if
		/// the content also has no envoy as its initial-value source.
		/// </summary>
		public TagCopyValueCommandParameter(NationalInstruments.DataTypes.ValriTor dataType, NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design.ContextStatesParameter contextStatesParameter)
			: this((NationalInstruments.DataManagement.SourceModel.IDataElement)null, dataType, (NationalInstruments.SourceModel.Envoys.Envoy)null, contextStatesParameter)
		{
		}
	}
	/// <summary>
	/// Checkbox bound to SupportsRemoteWrite on the selected resource, shown or hidden by the
	/// resource's IsExported value.
	/// </summary>
	internal static class AllowRemoteWritesCommand
	{
		public static readonly NationalInstruments.Core.ICommandEx Command;

		private static void HandleTagAllowRemoteWrites(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			// The selector ignores its content argument and always yields SupportsRemoteWrite.
			// This is the same symbol RequestRemoteWritesCommand toggles, so the two commands edit
			// one value.
			DataCommsResourceCommands.HandleCheckbox(parameter, selection, (NationalInstruments.SourceModel.ISystemModelContent content) => NationalInstruments.Restricted.DataComms.SystemModel.DataCommsResourceSymbols.SupportsRemoteWrite, "Update AllowRemoteWrites");
		}

		private static bool CanHandleTagAllowRemoteWrites(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			// When no content comes back for the selection, the command is disabled and its
			// parameter is left untouched.
			NationalInstruments.SourceModel.ISystemModelContent selectionModelContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
			if (selectionModelContent != null)
			{
				// Visibility follows IsExported only when that symbol yields a value. Otherwise
				// Visible keeps its previous setting. The checked state uses the symbol's provided
				// default, so it is never indeterminate.
				if (selectionModelContent.TryGetValue(NationalInstruments.Restricted.DataComms.SystemModel.DataCommsResourceSymbols.IsExported, out bool value))
				{
					parameter.Visible = value;
				}
				((NationalInstruments.Core.ICheckableCommandParameter)parameter).IsChecked = new bool?(selectionModelContent.GetValueOrProvidedSymbolDefault(NationalInstruments.Restricted.DataComms.SystemModel.DataCommsResourceSymbols.SupportsRemoteWrite));
				return true;
			}
			return false;
		}

		static AllowRemoteWritesCommand()
		{
			// Runs once per type, so every menu that shows this command shares the one ICommandEx
			// instance.
			NationalInstruments.Controls.Shell.ShellSelectionRelayCommand command = new NationalInstruments.Controls.Shell.ShellSelectionRelayCommand(HandleTagAllowRemoteWrites, CanHandleTagAllowRemoteWrites)
			{
				LabelTitle = NationalInstruments.Restricted.DataComms.Resources.LocalizedStrings.DataCommsSystemDiagramConstants_AllowRemoteWritesDisplayName,
				UniqueId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CreateCommandHelpId("AllowRemoteWritesCommand")
			};
			// Restricts the command to a single selected item, matching the single content that
			// CanHandle reads.
			command.SupportsMultipleSelection = false;
			Command = command;
		}
	}
	/// <summary>
	/// Menu item that copies a data element's current value into the selected process's initial
	/// value and records that element as the initial-value source.
	/// </summary>
	internal static class TagCopyValueCommand
	{
		public static readonly NationalInstruments.Core.ICommandEx Command;

		private static bool CanHandleCopyValue(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			// Any selection other than exactly one item disables the command before the parameter
			// is inspected, so HandleCopyValue can take First() without checking.
			if (!selection.HasExactly(1))
			{
				return false;
			}
			// The `as` cast yields null when the stored source is not an Envoy, which then matches
			// only items whose DataElementEnvoy is null.
			NationalInstruments.SourceModel.Envoys.Envoy contentInitialValueSource = DataCommsResourceCommands.GetContentInitialValueSource(DataCommsResourceCommands.GetSelectionModelContent(selection)) as NationalInstruments.SourceModel.Envoys.Envoy;
			NationalInstruments.DataManagement.SourceModel.IDataElement dataElement = null;
			// Label, checked state and context are updated only for a checkable parameter carrying
			// a TagCopyValueCommandParameter. In any other case dataElement stays null and the
			// method returns false.
			if (parameter is NationalInstruments.Core.ICheckableCommandParameter checkable && parameter.Parameter is NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design.TagCopyValueCommandParameter tagCopyValueCommandParameter)
			{
				dataElement = tagCopyValueCommandParameter.DataElement;
				NationalInstruments.DataManagement.SourceModel.IDataElement iDataElement = dataElement;
				if (iDataElement != null)
				{
					// The element's envoy supplies both the label and, below, the validity check
					// that enables the command.
					NationalInstruments.SourceModel.Envoys.Envoy envoy = ((NationalInstruments.DataManagement.SourceModel.IDataPaneItem)iDataElement).Envoy;
					if (envoy != null)
					{
						// The label joins the envoy's data pane group name and its display name
						// into a two-part QualifiedName. For example, group G and name N become
						// the user-visible form of [G, N].
						NationalInstruments.DataManagement.Design.IDataPaneProvider sharedExportedValueOrDefault = host.GetSharedExportedValueOrDefault<NationalInstruments.DataManagement.Design.IDataPaneProvider>();
						NationalInstruments.Core.ICheckableCommandParameter checkableCommandParameter = checkable;
						string[] ids = new string[2]
						{
							envoy.GetDataPaneDataItemInfo().GroupInfo.GroupName,
							sharedExportedValueOrDefault.GetDisplayName(envoy)
						};
						((NationalInstruments.Core.ICommandParameter)checkableCommandParameter).LabelTitle = new NationalInstruments.Core.QualifiedName(ids).ToUserVisibleString();
					}
					else
					{
						((NationalInstruments.Core.ICommandParameter)checkable).LabelTitle = NationalInstruments.Restricted.DataComms.Resources.LocalizedStrings.DataCommsSystemDiagramConstants_UnknownSourceDisplayName;
						// Replacing the parameter removes the element and envoy for later
						// evaluations and for HandleCopyValue. The locals
						// tagCopyValueCommandParameter and dataElement still hold the old values
						// for the rest of this call.
						parameter.Parameter = new NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design.TagCopyValueCommandParameter(tagCopyValueCommandParameter.DataType, tagCopyValueCommandParameter.ContextStatesParameter);
					}
				}
				// Reference equality: the item is checked when its envoy is the very envoy the
				// content records as its initial-value source.
				checkable.IsChecked = ((object)tagCopyValueCommandParameter.DataElementEnvoy == contentInitialValueSource);
				// The shared context is consulted only for the checked item. Unchecked items
				// neither inspect nor update ActiveDataElement.
				NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design.ContextStatesParameter contextStatesParameter = (checkable.IsChecked.Value
					? tagCopyValueCommandParameter.ContextStatesParameter
					: null);
				if (contextStatesParameter != null)
				{
					NationalInstruments.Core.ICheckableCommandParameter checkedParameter = checkable;
					NationalInstruments.DataManagement.SourceModel.IDataElement activeDataElement = contextStatesParameter.ActiveDataElement;
					// True only when the previously active element resolves to a data pane item
					// whose envoy is deleted. A missing element, data pane item or envoy gives
					// null, which skips the block.
					bool? nullable = ((activeDataElement != null) ? ((NationalInstruments.Core.IQueryService)activeDataElement).QueryService<NationalInstruments.DataManagement.SourceModel.IDataPaneItem>().FirstOrDefault()?.Envoy?.IsDeleted : ((bool?)null));
					// A deleted source keeps the checked item but relabels it as unknown and
					// strips its parameter so the copy can no longer run from it.
					if (nullable == true)
					{
						((NationalInstruments.Core.ICommandParameter)checkedParameter).LabelTitle = NationalInstruments.Restricted.DataComms.Resources.LocalizedStrings.DataCommsSystemDiagramConstants_UnknownSourceDisplayName;
						parameter.Parameter = new NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design.TagCopyValueCommandParameter(tagCopyValueCommandParameter.DataType, tagCopyValueCommandParameter.ContextStatesParameter);
					}
				}
				// Runs after the deletion test on purpose: that test reads the previous
				// ActiveDataElement, and this line then replaces it with this item's element,
				// possibly null.
				if (contextStatesParameter != null)
				{
					contextStatesParameter.ActiveDataElement = dataElement;
				}
			}
			// Enabled only when the original element resolves to an envoy in a valid state.
			// Stripping the parameter above does not change this result for the current pass.
			NationalInstruments.SourceModel.Envoys.Envoy elementEnvoy = ((dataElement != null) ? ((NationalInstruments.Core.IQueryService)dataElement).QueryService<NationalInstruments.DataManagement.SourceModel.IDataPaneItem>().FirstOrDefault()?.Envoy : null);
			return elementEnvoy != null && elementEnvoy.IsValidState();
		}

		/// <summary>
		/// async void, so every failure must be handled here. Cancellation is ignored silently, and
		/// other catchable exceptions become an error message box.
		/// </summary>
		private static async void HandleCopyValue(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			// Only process content can receive the copied value. Any other selected content ends
			// the command with no change.
			NationalInstruments.SourceModel.IProcess process = selection.OfType<NationalInstruments.MetaDiagram.SourceModel.IProvideSystemDocumentContent>().First().SystemModelContent as NationalInstruments.SourceModel.IProcess;
			if (process == null)
			{
				return;
			}
			NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design.TagCopyValueCommandParameter tupleParameter = parameter.Parameter as NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design.TagCopyValueCommandParameter;
			// Stripped parameters have no element, so they end here without touching the model.
			if (tupleParameter == null || tupleParameter.DataElement == null)
			{
				return;
			}
			// The value is converted to the process's own data type, so the copy matches whatever
			// type the resource currently has.
			NationalInstruments.DataTypes.ValriTor value = ((NationalInstruments.SourceModel.ISystemModelContent)process).GetValue(NationalInstruments.SystemModel.Symbols.DataType);
			try
			{
				await CopyDataDepotItemToInitialValueAsync(process, tupleParameter.DataElement, NationalInstruments.SystemModel.Symbols.InitialValue, value, host);
			}
			catch (System.OperationCanceledException)
			{
			}
			catch (System.Exception ex) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(ex))
			{
				// Names the source in the error text. If the element no longer resolves to an
				// envoy, the name is null and the placeholder formats as empty text.
				NationalInstruments.DataManagement.SourceModel.IDataElement failedElement = tupleParameter.DataElement;
				NationalInstruments.Core.QualifiedName name = ((failedElement != null) ? ((NationalInstruments.Core.IQueryService)failedElement).QueryService<NationalInstruments.DataManagement.SourceModel.IDataPaneItem>().FirstOrDefault()?.Envoy?.Name : null);
				string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, "Values can not be converted from {0}", name);
				NationalInstruments.Core.Log.ReportErrorViaMessageBox(ex, message, "Error setting initial value");
			}
		}

		/// <summary>
		/// Gets the element's value asynchronously and converts it to dataType. It then writes the
		/// source envoy, its identifier and the converted value to content in one top-level
		/// transaction, so all three change together or not at all.
		/// </summary>
		internal static async System.Threading.Tasks.Task CopyDataDepotItemToInitialValueAsync(NationalInstruments.SourceModel.ISystemModelContent content, NationalInstruments.DataManagement.SourceModel.IDataElement dataElement, NationalInstruments.SourceModel.DynamicPropertySymbol initialValueSymbol, NationalInstruments.DataTypes.ValriTor dataType, NationalInstruments.Composition.ICompositionHost host)
		{
			// A null value is replaced by the default of the element's own data type, so
			// conversion always receives an object.
			object value = (await (System.Threading.Tasks.Task<object>)dataElement.GetValueAsync()) ?? ((NationalInstruments.DataManagement.SourceModel.IDataElementInfo)dataElement).DataType.CreateDefaultValue();
			NationalInstruments.SourceModel.IFacade systemModelFacade = content.FindSystemModelFacade();
			// Conversion runs before the transaction starts, so a value that cannot be converted
			// throws and leaves the model unchanged.
			object convertedValue = NationalInstruments.DataTypes.DataServices.ConvertData(value, dataType);
			systemModelFacade.TransactionManager.TransactTopLevel("Set resource initial value", NationalInstruments.SourceModel.TransactionPurpose.Internal, delegate
			{
				NationalInstruments.DataManagement.SourceModel.IDataElement sourceElement = dataElement;
				NationalInstruments.SourceModel.Envoys.Envoy sourceEnvoy = ((sourceElement != null) ? ((NationalInstruments.Core.IQueryService)sourceElement).QueryService<NationalInstruments.DataManagement.SourceModel.IDataPaneItem>().FirstOrDefault()?.Envoy : null);
				// The envoy and its Identifier are stored side by side; CanHandleCopyValue
				// compares this envoy by reference to mark the checked item.
				systemModelFacade.SetValue(content, NationalInstruments.Restricted.DataComms.SystemModel.DataCommsResourceSymbols.TagInitialValuesSource, sourceEnvoy);
				systemModelFacade.SetValue(content, NationalInstruments.Restricted.DataComms.SystemModel.DataCommsResourceSymbols.TagInitialValuesSourceId, sourceEnvoy.Identifier);
				// Written last and inside the same transaction as the source fields, using the
				// symbol the caller passed in rather than a fixed one.
				systemModelFacade.SetValueUnsafe(content, initialValueSymbol, convertedValue);
			});
		}

		/// <summary>
		/// The label set here is a non-localized placeholder. CanHandleCopyValue overwrites it per
		/// item with the source's group and display name.
		/// </summary>
		static TagCopyValueCommand()
		{
			NationalInstruments.Controls.Shell.ShellSelectionRelayCommand command = new NationalInstruments.Controls.Shell.ShellSelectionRelayCommand(HandleCopyValue, CanHandleCopyValue)
			{
				LabelTitle = NationalInstruments.Core.LocalizationHelpers.NotLocalized("[Copied Value]"),
				UniqueId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CreateCommandHelpId("CopyValueCommand")
			};
			Command = command;
		}
	}
	/// <summary>
	/// Checkbox that switches the selected resource's array type between fixed size and variable
	/// size, keeping the element type.
	/// </summary>
	internal static class FixedArraySizeCommand
	{
		public static readonly NationalInstruments.Core.ICommandEx Command;

		private static void HandleFixedArraySize(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			NationalInstruments.SourceModel.ISystemModelContent selectionModelContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
			if (selectionModelContent != null)
			{
				NationalInstruments.SourceModel.IFacade iFacade = selectionModelContent.FindSystemModelFacade();
				// The checkbox's new state arrives as a boxed bool in the value parameter, and a
				// cast failure would throw here.
				bool isFixedSize = (bool)((NationalInstruments.Core.IValueCommandParameter)parameter).Value;
				// Example: an array of Double gives element type Double. Checking produces a
				// fixed-size array of Double with size 1, and unchecking produces a variable array
				// of Double. Any previous fixed size is not kept.
				NationalInstruments.DataTypes.ValriTor elementType = DataCommsResourceCommands.GetSystemContentDataType(selectionModelContent).GetElementType();
				elementType = ((!isFixedSize) ? elementType.MakeArray() : elementType.MakeFixedSizeArray(1));
				// The new type is committed only after SetValue succeeds inside this using block.
				using (NationalInstruments.SourceModel.IActiveTransaction activeTransaction = iFacade.TransactionManager.BeginTransaction("Update array size variability", NationalInstruments.SourceModel.TransactionPurpose.Internal))
				{
					iFacade.SetValue(selectionModelContent, NationalInstruments.SystemModel.Symbols.DataType, elementType);
					activeTransaction.Commit();
				}
			}
		}

		private static bool CanHandleFixedArraySize(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			// The flags start so that an empty selection leaves allArrays true, which shows the
			// item unchecked.
			bool allArrays = true;
			bool anyFixedSize = false;
			bool anyVariable = false;
			foreach (NationalInstruments.MetaDiagram.SourceModel.IProvideSystemDocumentContent item in selection.OfType<NationalInstruments.MetaDiagram.SourceModel.IProvideSystemDocumentContent>())
			{
				NationalInstruments.DataTypes.ValriTor systemContentDataType = DataCommsResourceCommands.GetSystemContentDataType(item.SystemModelContent);
				allArrays &= systemContentDataType.IsArray();
				anyFixedSize |= systemContentDataType.IsFixedSizeArray();
				anyVariable |= systemContentDataType.IsVariableArray();
			}
			// The item is hidden as soon as any selected content has a non-array type.
			parameter.Visible = allArrays;
			// A mix of fixed and variable arrays shows an indeterminate checkbox. Otherwise the
			// box is checked only when the item is visible and some array is fixed size.
			if (anyFixedSize && anyVariable)
			{
				((NationalInstruments.Core.ICheckableCommandParameter)parameter).IsChecked = null;
			}
			else
			{
				((NationalInstruments.Core.ICheckableCommandParameter)parameter).IsChecked = (parameter.Visible ? anyFixedSize : false);
			}
			// Always enabled; only visibility and checked state depend on the selection.
			return true;
		}

		static FixedArraySizeCommand()
		{
			NationalInstruments.Controls.Shell.ShellSelectionRelayCommand command = new NationalInstruments.Controls.Shell.ShellSelectionRelayCommand(HandleFixedArraySize, CanHandleFixedArraySize)
			{
				LabelTitle = NationalInstruments.Restricted.DataComms.Resources.LocalizedStrings.DataCommsSystemDiagramConstants_FixedSizeArrayDisplayName,
				UniqueId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CreateCommandHelpId("FixedArraySizeCommand")
			};
			// Single selection matches HandleFixedArraySize, which edits only the one content
			// returned for the selection.
			command.SupportsMultipleSelection = false;
			Command = command;
		}
	}
	/// <summary>
	/// Checkbox bound to the HasDeterministicAccess symbol of the selected resource.
	/// </summary>
	internal static class HasDeterministicAccessCommand
	{
		public static readonly NationalInstruments.Core.ICommandEx Command;

		private static void HandleTagHasDeterministicAccess(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			// The selector always yields HasDeterministicAccess, whatever content the helper
			// passes in.
			DataCommsResourceCommands.HandleCheckbox(parameter, selection, (NationalInstruments.SourceModel.ISystemModelContent content) => NationalInstruments.Restricted.DataComms.SystemModel.DataCommsResourceSymbols.HasDeterministicAccess, "Update has deterministic access");
		}

		private static bool CanHandleTagHasDeterministicAccess(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			// Tri-state summary: for example, true and false across two items gives null, all true
			// gives true, and an empty selection gives false.
			bool anySet = false;
			bool anyClear = false;
			foreach (NationalInstruments.MetaDiagram.SourceModel.IProvideSystemDocumentContent item in selection.OfType<NationalInstruments.MetaDiagram.SourceModel.IProvideSystemDocumentContent>())
			{
				bool value = item.SystemModelContent.GetValue(NationalInstruments.Restricted.DataComms.SystemModel.DataCommsResourceSymbols.HasDeterministicAccess);
				anySet |= value;
				anyClear |= !value;
			}
			if (anySet && anyClear)
			{
				((NationalInstruments.Core.ICheckableCommandParameter)parameter).IsChecked = null;
			}
			else
			{
				((NationalInstruments.Core.ICheckableCommandParameter)parameter).IsChecked = anySet;
			}
			// Always enabled, even when nothing in the selection provides system content.
			return true;
		}

		static HasDeterministicAccessCommand()
		{
			NationalInstruments.Controls.Shell.ShellSelectionRelayCommand command = new NationalInstruments.Controls.Shell.ShellSelectionRelayCommand(HandleTagHasDeterministicAccess, CanHandleTagHasDeterministicAccess)
			{
				LabelTitle = NationalInstruments.Restricted.DataComms.Resources.LocalizedStrings.DataCommsSystemDiagramConstants_HasDeterministicAccessDisplayName,
				UniqueId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CreateCommandHelpId("HasDeterministicAccessCommand")
			};
			// Editing is limited to one selected item, although CanHandle summarizes every item in
			// the selection.
			command.SupportsMultipleSelection = false;
			Command = command;
		}
	}
	/// <summary>
	/// Checkbox bound to the HasTimestamps symbol, using the same tri-state summary as
	/// HasDeterministicAccessCommand.
	/// </summary>
	internal static class HasTimestampCommand
	{
		public static readonly NationalInstruments.Core.ICommandEx Command;

		private static void HandleTagHasTimestamps(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			// The selector always yields HasTimestamps, whatever content the helper passes in.
			DataCommsResourceCommands.HandleCheckbox(parameter, selection, (NationalInstruments.SourceModel.ISystemModelContent content) => NationalInstruments.Restricted.DataComms.SystemModel.DataCommsResourceSymbols.HasTimestamps, "Update HasTimestamps");
		}

		private static bool CanHandleTagHasTimestamps(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			// Mixed values across items give an indeterminate checkbox, and an empty selection
			// gives unchecked.
			bool anySet = false;
			bool anyClear = false;
			foreach (NationalInstruments.MetaDiagram.SourceModel.IProvideSystemDocumentContent item in selection.OfType<NationalInstruments.MetaDiagram.SourceModel.IProvideSystemDocumentContent>())
			{
				bool value = item.SystemModelContent.GetValue(NationalInstruments.Restricted.DataComms.SystemModel.DataCommsResourceSymbols.HasTimestamps);
				anySet |= value;
				anyClear |= !value;
			}
			if (anySet && anyClear)
			{
				((NationalInstruments.Core.ICheckableCommandParameter)parameter).IsChecked = null;
			}
			else
			{
				((NationalInstruments.Core.ICheckableCommandParameter)parameter).IsChecked = anySet;
			}
			// Always enabled; only the checked state depends on the selection.
			return true;
		}

		static HasTimestampCommand()
		{
			NationalInstruments.Controls.Shell.ShellSelectionRelayCommand command = new NationalInstruments.Controls.Shell.ShellSelectionRelayCommand(HandleTagHasTimestamps, CanHandleTagHasTimestamps)
			{
				LabelTitle = NationalInstruments.Restricted.DataComms.Resources.LocalizedStrings.DataCommsSystemDiagramConstants_HasTimestampsDisplayName,
				UniqueId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CreateCommandHelpId("HasTimestampsCommand")
			};
			command.SupportsMultipleSelection = false;
			Command = command;
		}
	}
	/// <summary>
	/// A second checkbox for SupportsRemoteWrite. Unlike AllowRemoteWritesCommand, it does not hide
	/// itself by IsExported and reads the stored value without the provided default.
	/// </summary>
	internal static class RequestRemoteWritesCommand
	{
		public static readonly NationalInstruments.Core.ICommandEx Command;

		private static void HandleTagProxyRequestRemoteWrites(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			// Both remote-write commands route to the same symbol, so toggling either one updates
			// what the other shows.
			DataCommsResourceCommands.HandleCheckbox(parameter, selection, (NationalInstruments.SourceModel.ISystemModelContent content) => NationalInstruments.Restricted.DataComms.SystemModel.DataCommsResourceSymbols.SupportsRemoteWrite, "Update RequestRemoteWrites");
		}

		private static bool CanHandleTagProxyRequestRemoteWrites(NationalInstruments.Core.ICommandParameter parameter, System.Collections.Generic.IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
		{
			NationalInstruments.SourceModel.ISystemModelContent selectionModelContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
			if (selectionModelContent != null)
			{
				((NationalInstruments.Core.ICheckableCommandParameter)parameter).IsChecked = selectionModelContent.GetValue(NationalInstruments.Restricted.DataComms.SystemModel.DataCommsResourceSymbols.SupportsRemoteWrite);
				return true;
			}
			// The command is disabled when the selection yields no content.
			return false;
		}

		static RequestRemoteWritesCommand()
		{
			NationalInstruments.Controls.Shell.ShellSelectionRelayCommand command = new NationalInstruments.Controls.Shell.ShellSelectionRelayCommand(HandleTagProxyRequestRemoteWrites, CanHandleTagProxyRequestRemoteWrites)
			{
				LabelTitle = NationalInstruments.Restricted.DataComms.Resources.LocalizedStrings.DataCommsSystemDiagramConstants_RequestRemoteWritesDisplayName,
				UniqueId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CreateCommandHelpId("RequestRemoteWritesCommand")
			};
			command.SupportsMultipleSelection = false;
			Command = command;
		}
	}
}
