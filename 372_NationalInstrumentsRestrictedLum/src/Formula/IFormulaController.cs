using System.ComponentModel;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.ConfigurationUI;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
	/// <summary>
	/// Facilitates the communication between the Formula Editor and the ProcessingElementManagerFramework where manages producer consumer channels.
	/// </summary>
	public interface IFormulaController
	{
		/// <summary>
		/// Asynchronously clears Messages if they have been outstanding for longer than Messages.LatencyToNotify.
		/// </summary>
		/// <returns>Task that completes when Messages either don't exist because they hadn't been outstanding long enough.</returns>
		Task ClearMessagesIfOldAsync();

		/// <summary>
		/// Asynchronously clears all messages.
		/// </summary>
		/// <returns>Task that completes when Messages messages are cleared.</returns>
		Task ClearAllMessagesAsync();
	}

	/// <summary>
	/// Resolves a user alias to its data type, so formula references can be type-checked against
	/// the channel they name.
	/// </summary>
	public delegate ValriTor GetDataTypeForAlias(string userAlias);
}
