/*
 * Provides a text-box command that reads and writes the URL property of the selected resource
 * content. The can-execute handler loads the current URL into the parameter on each query and
 * enables the command only when the selection resolves to content. Execute writes the parameter's
 * value back in one user transaction.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
	/// <summary>
	/// A command for setting a Url to link to to the resource.
	/// </summary>
	internal static class UrlToLinkToCommand
	{
		/// <summary>
		/// Command group name.
		/// </summary>
		public static readonly ICommandEx Command;

		static UrlToLinkToCommand()
		{
			Command = new ShellSelectionRelayCommand(HandleUrlToLinkTo, CanHandleUrlToLinkTo)
			{
				LabelTitle = LocalizedStrings.DataCommsCatalogConstants_LinkUrlDisplayName,
				UniqueId = ContextHelpHelper.CreateCommandHelpId("UrlToLinkToCommand"),
				UIType = "textBox",
				SupportsMultipleSelection = false
			};
		}

		/// <summary>
		/// Nothing is written when the selection does not resolve to system content.
		/// </summary>
		private static void HandleUrlToLinkTo(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var systemContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
			if (systemContent != null)
			{
				var facade = systemContent.FindSystemModelFacade();
				// The parameter must be a value parameter holding a string or null; a null value
				// stores a null URL.
				var url = (string)((IValueCommandParameter)parameter).Value;
				using (var activeTransaction = facade.TransactionManager.BeginTransaction("Update URL", TransactionPurpose.User))
				{
					facade.SetValue(systemContent, DataCommsResourceSymbols.Url, url);
					activeTransaction.Commit();
				}
			}
		}

		private static bool CanHandleUrlToLinkTo(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var systemContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
			if (systemContent != null)
			{
				((IValueCommandParameter)parameter).Value = systemContent.GetValue(DataCommsResourceSymbols.Url);
				return true;
			}

			// Without selected content the command is disabled, but its visibility is left
			// unchanged.
			return false;
		}
	}
}
