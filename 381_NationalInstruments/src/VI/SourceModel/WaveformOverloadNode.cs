using NationalInstruments.Compiler;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Defines the base class for all the waveform functions
	/// </summary>
	public abstract class WaveformOverloadNode : Node, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The name of the root element.
		/// For instance, "Sine", for function "Sine Waveform.
		/// </summary>
		protected abstract string RootElementName { get; }

		/// <summary>
		/// Builds the DFIR node.
		/// </summary>
		/// <param name="terminalInfo">The terminal information.</param>
		/// <param name="helper">The DFIR builder helper.</param>
		/// <returns>Returns the DFIR node.</returns>
		public abstract NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper);

		#region Documentation

		/// <summary>
		/// Creates the documentation for the terminal.
		/// </summary>
		/// <param name="terminal">The terminal.</param>
		/// <returns>Returns the documentation.</returns>
		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			// Builds the help key as RootElementName plus "_" plus the terminal identifier. For
			// example, "Sign" and "number" give "Sign_number", so identifiers must match the keys
			// stored in the documentation.
			return StaticDocumentation.Retrieve(this, RootElementName + "_" + terminal.TerminalIdentifier);
		}

		#endregion

		#region Deserialization/Serialization

		/// <summary>
		/// Adapts the original overload node property symbol
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			ExposeFixedNodeTerminalsProperty<WaveformOverloadNode>(
				PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
		#endregion
	}
}
