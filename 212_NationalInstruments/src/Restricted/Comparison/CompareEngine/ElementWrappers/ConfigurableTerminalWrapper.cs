using System;
using NationalInstruments.SourceModel;
using NationalInstruments.Comparison;
using SourceModelWrapper = NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
	/// <summary>
	/// Wrapper for <see cref="ConfigurableTerminal"/>
	/// </summary>
	public class ConfigurableTerminalWrapper : NodeTerminalWrapper
	{
		#region Constructor

		/// <summary>
		/// constructor for ConfigurableTerminalWrapper
		/// </summary>
		/// <param name="configurableTerminal">The new configurable terminal value</param>
		/// <param name="owner">The owner wrapper</param>
		public ConfigurableTerminalWrapper(ConfigurableTerminal configurableTerminal, ContentWrapper owner) : base(configurableTerminal, owner)
		{
		}
		#endregion Constructor

		#region Properties

		/// <summary>
		/// The wrapped <see cref="ConfigurableTerminal"/>.
		/// </summary>
		public ConfigurableTerminal ConfigurableTerminal => Element as ConfigurableTerminal;
		#endregion Properties

		#region Overridden Methods

		/// <summary>
		/// Returns a boolean value indicating whether the Terminal helps compare two element wrappers for terminals.
		/// </summary>
		public override bool IsComparableTerminal => true;
		#endregion Overridden Methods
	}
}
