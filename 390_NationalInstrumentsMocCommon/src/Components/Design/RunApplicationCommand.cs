using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using static NationalInstruments.Verifier;

namespace NationalInstruments.MocCommon.Components.Design
{
	/// <summary>
	/// A command which runs an application.
	/// </summary>
    public class RunApplicationCommand : BaseComponentCommand
	{
		/// <summary>
		/// Gets the singleton instance for tool bar drop down choices.
		/// </summary>
		public static readonly RunApplicationCommand ForToolBarDropDownChoice =
			new RunApplicationCommand(ComponentCommandUsage.ToolBarDropDownChoice);

		/// <summary>
		/// Gets the singleton instance for the right rail default group.
		/// </summary>
		public static readonly RunApplicationCommand ForRightRailDefaultGroup =
			new RunApplicationCommand(ComponentCommandUsage.RightRailDefaultGroup);

		private RunApplicationCommand(ComponentCommandUsage usage) : base(
			StartRun,
			CanRun)
		{
			// The usage is part of the ID, so the two instances keep distinct IDs, such as
			// "NI.AppBuilder:ToolBarDropDownChoiceRunCommand".
			UniqueId = $"NI.AppBuilder:{usage}RunCommand";
			LabelTitle = Resources.LocalizedStrings.Commands_Run;
			// The small offset places Run just after the build command in the ordering.
			Weight = BuildComponentCommand.ForToolBarDropDownChoice.Weight + 0.01;
		}

		/// <summary>
		/// Determines whether the component of an envoy can be run: an application that builds on its target.
		/// </summary>
		/// <param name="componentEnvoy">The envoy of a component definition.</param>
		/// <returns><c>true</c> if it can be run; otherwise, <c>false</c>.</returns>
		public static bool CanRun(Envoy? componentEnvoy)
		{
			return componentEnvoy != null &&
				componentEnvoy.TryGetComponentTypeUnsafe(out var type) &&
				type == ComponentType.Application &&
				componentEnvoy.IsBuildableOnCurrentTarget();
		}

		private static bool CanRun(
			ICommandParameter parameter, ICompositionHost host, DocumentEditSite? site)
		{
			if (site is null || parameter is null || parameter.Parameter is null)
			{
				return false;
			}
			// A missing command service disables the command and does not throw.
			return GetCommandService(parameter)?.CanRun(site) ?? false;
		}

		private static void StartRun(
			ICommandParameter parameter, ICompositionHost host, DocumentEditSite? site)
		{
			Verifier.VerifyArgumentIsNotNull(parameter, nameof(parameter));
			Verifier.VerifyArgumentIsNotNull(host, nameof(host));
			Verifier.VerifyArgumentIsNotNull(site, nameof(site));
			// The run is started without being awaited and cannot be cancelled, so the command
			// returns at once.
			AsyncHelpers.IgnoreAwait(GetCommandService(parameter).RunApplicationAsync(site, CompileCancellationToken.NonCancellableToken));
		}
	}
}
