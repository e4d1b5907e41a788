/*
 * Defines a radio group with Default and Custom radio buttons that choose how a selected resource
 * gets its initial value. Each can-execute handler takes the type from a ContextStatesParameter
 * payload, or from the selection's content when that type is Unknown, and shows the command only
 * when the type is not a simple primitive. The two button handlers also set their checked state
 * from the UseInitialValueDefault flag and the content's initial value source, so exactly one of
 * the two is checked. Each execute handler changes the content in one user transaction and then
 * asks the edit site to refresh command content.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using NationalInstruments.SharedResourceCollections.SystemModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
	/// <summary>
	/// Command that handles updating the initial value on the resource.
	/// </summary>
	internal static class ResourceComplexInitialValueCommand
	{
		/// <summary>
		/// Command group name.
		/// </summary>
		public static readonly ICommandEx GroupCommand;

		/// <summary>
		/// Command group name of Default value.
		/// </summary>
		public static readonly ICommandEx DefaultCommand;

		/// <summary>
		/// Command group name of Custom value.
		/// </summary>
		public static readonly ICommandEx CustomCommand;

		static ResourceComplexInitialValueCommand()
		{
			// The group has no execute handler; it only supplies the label and the shared
			// visibility rule for its two radio buttons.
			GroupCommand = new ShellSelectionRelayCommand(null, CanHandleInitialize)
			{
				LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_InitialValueDisplayName,
				UniqueId = ContextHelpHelper.CreateCommandHelpId("ComplexInitialValueCommand"),
				UIType = "radioGroup",
				SupportsMultipleSelection = false
			};

			DefaultCommand = new ShellSelectionRelayCommand(HandleInitializeToDefault, CanHandleInitializeDefault)
			{
				LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_DefaultValueDisplayName,               
				UniqueId = ContextHelpHelper.CreateCommandHelpId("DefaultCommand"),
				UIType = "radioButton",
				SupportsMultipleSelection = false
			};

			CustomCommand = new ShellSelectionRelayCommand(HandleInitializeToCustom, CanHandleInitializeCustom)
			{
				LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_CustomValueDisplayName,               
				UniqueId = ContextHelpHelper.CreateCommandHelpId("InitializeCustomCommand"),
				UIType = "radioButton",
				SupportsMultipleSelection = false
			};
		}

		private static bool CanHandleInitialize(ICommandParameter parameter, IEnumerable<IViewModel> selection,
				ICompositionHost host, DocumentEditSite site)
		{
			// An `as` cast, so any other payload becomes null and the type falls back to Unknown.
			var contextStates = parameter.Parameter as ContextStatesParameter;
			ValriTor type = contextStates?.AssumedValriTor ?? PFTypes.Unknown;

			// Unknown means no type was assumed, so the type is read from the selected content
			// instead; the command is visible when that type is not a simple primitive.
			var isSimpleType = type.IsUnknown() ?
				!(DataCommsResourceCommands.IsSimplePrimitiveType(DataCommsResourceCommands.GetSystemContentDataType(
				DataCommsResourceCommands.GetSelectionModelContent(selection)))) :
				!(DataCommsResourceCommands.IsSimplePrimitiveType(type));

			parameter.Visible = isSimpleType;
			return isSimpleType;
		}

		private static bool CanHandleInitializeDefault(ICommandParameter parameter, IEnumerable<IViewModel> selection,
			ICompositionHost host, DocumentEditSite site)
		{
			var systemContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
			ICheckableCommandParameter checkableParameter = parameter as ICheckableCommandParameter;
			// These are direct casts: this handler expects a checkable parameter carrying a
			// ContextStatesParameter and throws on any other payload; a null payload falls back to Unknown.
			var contextStates = (ContextStatesParameter)checkableParameter.Parameter;
			ValriTor type = contextStates?.AssumedValriTor ?? PFTypes.Unknown;

			var isSimpleType = type.IsUnknown() ?
				!(DataCommsResourceCommands.IsSimplePrimitiveType(DataCommsResourceCommands.GetSystemContentDataType(systemContent))) :
				!(DataCommsResourceCommands.IsSimplePrimitiveType(type));

			parameter.Visible = isSimpleType;

			// This local holds the inverse of the stored flag, and a missing flag counts as true.
			// For example, a missing flag reads as true, so this local is false.
			var useInitValDefault = !systemContent.GetValueOrReturnDefault(SharedResourceSymbols.UseInitialValueDefault, true);

			// Default is checked only when the stored flag is true (or absent) and no initial
			// value source is set. Custom tests the exact complement, so only one of the two
			// buttons is checked.
			CheckableCommandParameter.SetChecked(checkableParameter, !useInitValDefault && DataCommsResourceCommands.GetContentInitialValueSource(systemContent) == null);

			return isSimpleType;
		}

		private static void HandleInitializeToDefault(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// The content is only rewritten when the payload is a ContextStatesParameter, but
			// command content is refreshed in either case.
			if (parameter is IValueCommandParameter && (((IValueCommandParameter)parameter).Parameter is ContextStatesParameter))
			{
				SetInitialValue(DataCommsResourceCommands.GetSelectionModelContent(selection));
			}

			if (site != null)
			{
				site.RefreshCommandContent();
			}
		}

		/// <summary>
		/// All four writes share one transaction, so committing applies them together and a single
		/// undo reverts them together.
		/// </summary>
		private static void SetInitialValue(ISystemModelContent content)
		{
			var facade = content.FindSystemModelFacade();
			using (var activeTransaction = facade.TransactionManager.BeginTransaction("Set resource initial value", TransactionPurpose.User))
			{
				var dataType = content.GetValue(Symbols.DataType);
				facade.SetValue(content, SharedResourceSymbols.UseInitialValueDefault, true);
				// The stored value becomes the data type's default, or null for a type that has
				// none.
				facade.SetValue(content, Symbols.InitialValue, dataType.CreateDefaultValueOrNullIfNone());
				// The tag source and its id are cleared together, which makes the Default check in
				// CanHandleInitializeDefault see no source.
				facade.SetValue(content, DataCommsResourceSymbols.TagInitialValuesSource, null);
				facade.SetValue(content, DataCommsResourceSymbols.TagInitialValuesSourceId, ContentId.EmptyId);

				activeTransaction.Commit();
			}
		}

		private static bool CanHandleInitializeCustom(ICommandParameter parameter, IEnumerable<IViewModel> selection,
			ICompositionHost host, DocumentEditSite site)
		{
			var systemContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
			// A direct cast, unlike the one in CanHandleInitialize: a payload of another type
			// throws here, while a null payload falls back to Unknown.
			var contextStates = (ContextStatesParameter)parameter.Parameter;
			ValriTor type = contextStates?.AssumedValriTor ?? PFTypes.Unknown;

			var isSimpleType = type.IsUnknown() ?
				!(DataCommsResourceCommands.IsSimplePrimitiveType(DataCommsResourceCommands.GetSystemContentDataType(systemContent))) :
				!(DataCommsResourceCommands.IsSimplePrimitiveType(type));

			parameter.Visible = isSimpleType;
			var useInitValDefault = !systemContent.GetValueOrReturnDefault(SharedResourceSymbols.UseInitialValueDefault, true);

			// Checked when the stored flag is false or a source is set. For example, with the flag
			// true and a source present, Custom is checked and Default is not.
			CheckableCommandParameter.SetChecked(parameter, useInitValDefault ||
				DataCommsResourceCommands.GetContentInitialValueSource(systemContent) != null);

			return isSimpleType;
		}

		private static void HandleInitializeToCustom(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var systemContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
			var facade = systemContent.FindSystemModelFacade();
			using (var activeTransaction = facade.TransactionManager.BeginTransaction("Set resource initial value type", TransactionPurpose.User))
			{
				// Setting the flag false flips both radio checks on the next query, even before
				// any custom value is entered.
				facade.SetValue(systemContent, SharedResourceSymbols.UseInitialValueDefault, false);
				// The initial value is reset to its catalog value rather than to the type default.
				facade.ResetToCatalogValue(systemContent, (DynamicPropertySymbol)Symbols.InitialValue);
				activeTransaction.Commit();
			}

			// The refresh re-runs the can-execute handlers so that the radio buttons show the new
			// checked state.
			if (site != null)
			{
				site.RefreshCommandContent();
			}
		}
	}
}
