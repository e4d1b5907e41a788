/*
 * Adds shared-library behaviour to the diagram's context menu and command checks. When the active
 * document is a SharedLibraryDocument, the disconnect-terminal command is reported as unavailable;
 * every other command falls through to the base class. When the menu is built, the first selected
 * MocCommonMethodCall is checked, and if its target is a shared library entry point, three node
 * commands are appended after the base content.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Design
{
	/// <summary>
	/// Push command provider and adorner provider for NIViewSelectionCommandsContextMenu.  This class allows us to add SharedLibrary specific commands to
	/// the context menu.
	/// </summary>
	[ExportPushCommandContent]
	[BindsToKeyword("SharedLibraryDocument", "http://www.ni.com/ExternalCode")]
	[BindsToKeyword("NationalInstruments.VI.Design.VIDiagramControl")]
	internal class SharedLibraryAdornerProvider : PushCommandContent
	{
		public override bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
		{
			// The null-conditional lets a missing edit site take the same path as any other
			// document kind and fall through to the base check.
			var sharedDoc = editSite?.ActiveDocument as SharedLibraryDocument;
			if(sharedDoc != null)
			{
				if (command == NationalInstruments.Design.ConnectorPaneTerminalViewModel.DisconnectTerminalCommand)
				{
					// Setting handled together with returning false records that this provider has
					// made the decision for the command.
					handled = true;
					return false;
				}
			}
			return base.CanExecuteCommand(command, sender, commandParameter, editSite, ref handled);
		}
		public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
		{
			base.CreateContextMenuContent(context, sourceVisual);

			// Only the first selected item whose model is a MocCommonMethodCall is examined, so
			// with several calls selected the rest are ignored.
			var slCall = context.Selection.Select(i => i.Model).OfType<NationalInstruments.MocCommon.SourceModel.MocCommonMethodCall>().FirstOrDefault();

			if (slCall == null) return;

			var envoy = slCall.GetTargetEnvoy();

			// A null envoy, or one whose definition type is not the entry-point keyword, adds
			// nothing beyond the base menu content.
			if (envoy != null && envoy.ModelDefinitionType == NationalInstruments.ExternalCode.SourceModel.SharedLibraryEntryPoint.ModelDefinitionTypeKeyword)
			{
                context.Add(NationalInstruments.Design.NodeViewModel.OpenPopupMenuCommand);
                context.Add(SharedLibraryCommands.OpenEditorToSharedLibraryCommand);
				context.Add(SharedLibraryEntryPointViewModel.SharedLibraryEntryPointEditIconCommand);
			}

		}
	}
}
