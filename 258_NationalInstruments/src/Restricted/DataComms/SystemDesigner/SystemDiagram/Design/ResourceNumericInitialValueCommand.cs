/*
 * Provides one initial-value command that is visible only when the selected content's type is
 * numeric and not an enum. On each query it pre-fills an empty value parameter with the stored
 * initial value, or with the type default. On execute it passes the entered value to the shared
 * DataCommsResourceCommands.SetResourceInitialValue helper.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
	/// <summary>
	/// Command that handles updating the initial value on the resource.
	/// </summary>
	internal static class ResourceNumericInitialValueCommand
	{
		/// <summary>
		/// Command group name.
		/// </summary>
		public static readonly ICommandEx Command;

		static ResourceNumericInitialValueCommand()
		{
			Command = new ShellSelectionRelayCommand(HandleInitializeNumeric, CanHandleInitializeNumeric)
			{
				LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_InitialValueDisplayName,               
				UniqueId = ContextHelpHelper.CreateCommandHelpId("ResourceNumericInitialValueCommand"),
				SupportsMultipleSelection = false
			};
		}

		private static void HandleInitializeNumeric(ICommandParameter parameter, IEnumerable<IViewModel> selection,
			ICompositionHost host, DocumentEditSite site)
		{
			// The lambda pulls the value from the parameter. A parameter that is not a value
			// parameter yields a boxed int 0.
			DataCommsResourceCommands.SetResourceInitialValue(selection, parameter, commandParameter =>
			{
				var resourceCommandParameter = commandParameter as IValueCommandParameter;
				if (resourceCommandParameter == null)
				{
					return 0;
				}

				return resourceCommandParameter.Value;
			});
		}

		/// <summary>
		/// Returns false even for numeric content when the value to show does not fit the content's
		/// type.
		/// </summary>
		private static bool CanHandleInitializeNumeric(ICommandParameter parameter, IEnumerable<IViewModel> selection,
			ICompositionHost host, DocumentEditSite site)
		{
			var sysContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
			var type = DataCommsResourceCommands.GetSystemContentDataType(sysContent);
			var isNumeric = DataCommsResourceCommands.IsNumericExceptEnum(type);

			parameter.Visible = isNumeric;
			if (isNumeric)
			{
				var valueParameter = parameter as IValueCommandParameter;
				// The parameter is filled only while its Value is null, so a value already placed
				// there is not overwritten on later queries.
				if (valueParameter != null && valueParameter.Value == null)
				{
					var initValue = DataCommsResourceCommands.GetSystemContentInitialValue(sysContent);

					if (initValue == null)
					{
						// With no stored value, the type default is used, but only while the
						// content is marked to use the default initial value.
						initValue = type.CreateDefaultValue();
						// A missing value with the default flag false is treated as an invalid
						// state and throws.
						if (!sysContent.GetValue(NationalInstruments.SharedResourceCollections.SystemModel.SharedResourceSymbols.UseInitialValueDefault))
						{
							throw new InvalidOperationException("The initial value is not set and it is configured to not be the default one. Should get in this state for numeric ones.");
						}
					}

					// A value that does not match the type disables the command and leaves the
					// parameter empty.
					if (!DataServices.IsValueForValriTor(initValue, type))
					{
						return false;
					}

					valueParameter.Value = initValue;
				}
			}

			return isNumeric;
		}
	}
}
