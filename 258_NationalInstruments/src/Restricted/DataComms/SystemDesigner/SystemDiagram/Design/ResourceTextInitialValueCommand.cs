/*
 * Provides a text-box command that sets a resource's initial value when the selected content's
 * type is a string. Each query copies the stored initial value into the text parameter. Execute
 * passes the typed text to the shared DataCommsResourceCommands.SetResourceInitialValue helper.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
	/// <summary>
	/// Command that handles updating the initial value on the resource.
	/// </summary>
	internal static class ResourceTextInitialValueCommand
	{
		/// <summary>
		/// Command group name.
		/// </summary>
		public static readonly ICommandEx Command;

		static ResourceTextInitialValueCommand()
		{
			Command = new ShellSelectionRelayCommand(HandleInitializeText, CanHandleInitializeText)
			{
				LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_InitialValueDisplayName,               
				UniqueId = ContextHelpHelper.CreateCommandHelpId("ResourceTextInitialValueCommand"),
				UIType = "textBox"
			};
		}

		private static void HandleInitializeText(ICommandParameter parameter, IEnumerable<IViewModel> selection,
			ICompositionHost host, DocumentEditSite site)
		{
			// A parameter that is not a text parameter writes an empty string as the initial
			// value.
			DataCommsResourceCommands.SetResourceInitialValue(selection, parameter, commandParameter =>
			{
				var stringParam = commandParameter as ITextCommandParameter;
				if (stringParam == null)
				{
					return string.Empty;
				}

				return stringParam.Text;
			});
		}

		private static bool CanHandleInitializeText(ICommandParameter parameter, IEnumerable<IViewModel> selection,
			ICompositionHost host, DocumentEditSite site)
		{
			var systemContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
			var isString = DataCommsResourceCommands.GetSystemContentDataType(systemContent).IsString();

			parameter.Visible = isString;

			// Only a concrete TextCommandParameter gets its text set. The text is reloaded from
			// the model on every query, so it always shows the stored value.
			if (parameter is TextCommandParameter)
			{
				var initialValue = DataCommsResourceCommands.GetSystemContentInitialValue(systemContent);
				SetParameterText(parameter, initialValue);
			}

			return isString;
		}

		/// <summary>
		/// Returns whether any text was set. A null value leaves the parameter's current text
		/// unchanged.
		/// </summary>
		private static bool SetParameterText(ICommandParameter parameter, object value)
		{
			if (value == null)
			{
				return false;
			}

			// The value is shown through ToString, so a value of any type is displayed as its
			// string form.
			TextCommandParameter.SetText(parameter, value.ToString());
			return true;
		}
	}
}
