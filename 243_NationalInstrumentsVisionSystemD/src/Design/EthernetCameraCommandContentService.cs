using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;

//ReSharper disable once CheckNamespace - Vision Standard namespace
namespace NationalInstruments.Vision.SystemDesigner.Plugin.Design
{
	/// <summary>
	/// A command service to configure properties for network cameras.
	/// </summary>
	public class EthernetCameraCommandContentService : CommandContentService
	{
		/// <summary>
		/// Creates the commands for the configuration pane, if any exist.
		/// </summary>
		/// <param name="context">Context for new commands.</param>
		/// <param name="content">The device content.</param>
		protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
		{
			base.CreateConfigurationPaneCommandContentCore(context, content);

			using(context.AddConfigurationPaneContent())
			{
				AddEthernetCameraCommands(context);
			}
		}

		/// <summary>
		/// Adds commands specific to network cameras to the context.
		/// </summary>
		/// <param name="context">Command context.</param>
		private void AddEthernetCameraCommands(ICommandPresentationContext context)
		{
			// Hostname and IP are placed in the identity group as read-only labeled text.
			using(context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
			{
				var factory = new StaticTextFactory {CreateLabel = true};
				context.Add(VisionEthernetDisplayCommands.HostnameCommand, factory);
				context.Add(VisionEthernetDisplayCommands.Ipv4Command, factory);
			}
		}
	}
}
