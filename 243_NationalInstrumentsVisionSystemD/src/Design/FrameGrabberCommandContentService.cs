using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.Design
{
	/// <summary>
	/// A command service to configure properties for PCIe/PXIe Frame grabber.
	/// </summary>
	public class FrameGrabberCommandContentService : CommandContentService
	{
		/// <summary>
		/// Creates the commands for the configuration pane, if any exist.
		/// </summary>
		/// <param name="context">Context for new commands.</param>
		/// <param name="content">The device content.</param>
		protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
		{
			base.CreateConfigurationPaneCommandContentCore(context, content);

			using (context.AddConfigurationPaneContent())
			{
				SetCommonFrameGrabberCommands(context);
			}
		}

		/// <summary>
		/// Sets the commands applicable for PCIe and PXIe Frame grabbers
		/// </summary>
		/// <param name="context">Command context.</param>
		private void SetCommonFrameGrabberCommands(ICommandPresentationContext context)
		{
			// The fields join the identity group, so they appear beside the hardware name in the
			// configuration pane.
			using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
			{
				// One read-only label factory is shared by every field; values are filled in by
				// the commands' update callbacks.
				var factory = new StaticTextFactory { CreateLabel = true };
				context.Add(VisionFrameGrabberDisplayCommands.PciBus, factory);
				context.Add(VisionFrameGrabberDisplayCommands.PciDevice, factory);
				context.Add(VisionFrameGrabberDisplayCommands.OnBoardMemory, factory);
				context.Add(VisionFrameGrabberDisplayCommands.SignalType, factory);
				context.Add(VisionFrameGrabberDisplayCommands.MaxPcieLaneWidth, factory);
				context.Add(VisionFrameGrabberDisplayCommands.CurrentPcieLaneWidth, factory);
				context.Add(VisionFrameGrabberDisplayCommands.MaxPcieLinkSpeed, factory);
				context.Add(VisionFrameGrabberDisplayCommands.CurrentPcieLinkSpeed, factory);
			}
		}
	}
}
