/*
 * Gives the shared user-alias command, a SetFullNameCommand with the DAQmx user-alias identifier,
 * created lazily on first use; Create itself returns a new, separate instance on each call.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core.Commands;
using System;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal sealed class SetUserAliasCommand
	{
		public static PropertySymbolCommand Instance => _instance.Value;
		private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => Create());

		public static SetFullNameCommand Create()
		{
			return new SetFullNameCommand("NI.FlexLogger.DAQmxCommands:SetUserAlias");
		}
	}
}
