using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

// ReSharper disable once CheckNamespace - Vision Standard namespace
namespace NationalInstruments.Vision.SystemDesigner.Plugin.Design
{
	/// <summary>
	/// A command service that removes the documentation group from the configuration pane.
	/// </summary>
	public class NoDocumentationCommandContentService : CommandContentService
	{
		/// <summary>
		/// Creates the commands for the configuration pane, if any exist.
		/// </summary>
		/// <param name="context">Context for new commands.</param>
		/// <param name="content">The device content.</param>
		protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
		{
			using (context.AddConfigurationPaneContent())
			{
				// Only the documentation group is removed; nothing is added to the pane.
				context.Remove(ConfigurationPaneCommands.DocumentationGroupCommand);
			}
		}
	}
}
