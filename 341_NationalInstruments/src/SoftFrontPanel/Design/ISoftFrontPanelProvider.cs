using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SoftFrontPanel.Design
{
	/// <summary>
	/// Provides a way to query for <see cref="ISoftFrontPanel"/> as well as get a command for opening one.
	/// </summary>
	public interface ISoftFrontPanelProvider
	{
		/// <summary>
		/// List of soft front panels lazy instances.
		/// </summary>
		IEnumerable<Lazy<ISoftFrontPanel>> SoftFrontPanels { get; }

		/// <summary>
		/// List of soft front panels lazy instances ordered by each plugin's <see cref="ISoftFrontPanel.Weight"/> property.
		/// </summary>
		IEnumerable<Lazy<ISoftFrontPanel>> OrderedSoftFrontPanels { get; }

		/// <summary>
		/// Get's a specified device's supported soft front panels.
		/// </summary>
		/// <param name="device">Device to query for soft front panels.</param>
		/// <returns>A collection of supported soft front panels for the requested device.</returns>
		IEnumerable<Lazy<ISoftFrontPanel>> GetSupportedSoftFrontPanels(ISystemModelContent device);

		/// <summary>
		/// Gets the CSR single command for opening the specified <see cref="ISoftFrontPanel"/>.
		/// </summary>
		/// <param name="softFrontPanel">A valid ISoftFrontPanel instance.</param>
		/// <param name="curator">A valid <see cref="ICurator"/>.</param>
		/// <returns>An <see cref="ICommandEx"/> capable of launching the specified SFP plugin.</returns>
		ICommandEx GetOpenSoftFrontPanelCommand(ISoftFrontPanel softFrontPanel, ICurator curator);
	}
}
