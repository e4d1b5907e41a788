using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// Stores the object that will provide the content for the runtime front panel,
	/// as well as for those VIs for which Runtime Front Panel is skipped.
	/// </summary>
	public static class RuntimeFrontPanelCompileHelper
	{
		/// <summary>
		/// The name is built from the type name, so renaming the class changes the attribute key
		/// and previously stored values are no longer found.
		/// </summary>
		private static readonly AttributeDescriptor _tokenName = new AttributeDescriptor($"NationalInstruments.Compiler.{nameof(RuntimeFrontPanelCompileHelper)}", false);
		/// <summary>
		/// Uses a separate key from the provider token so the two attributes never overwrite each
		/// other.
		/// </summary>
		private static readonly AttributeDescriptor _tokenForIdGenerator = new AttributeDescriptor($"NationalInstruments.Compiler.{nameof(PanelIdGeneratorForRuntime)}", false);

		/// <summary>
		/// Wraps the provider in a class so it can be stored as a sparse attribute value.
		/// </summary>
		private sealed class ProviderAttributeValue
		{
			public IProvideRuntimeFrontPanel Provider { get; set; }
		}

		/// <summary>
		/// Gets the panel or application graph for which the DFIR should be provided; for VIs for which
		/// Panel is skipped, that is the panel graph.
		/// </summary>
		/// <param name="graph">The panel graph or the application graph of the VI.</param>
		/// <returns>The panel or application graph for which the DFIR should be provided.</returns>
		public static IProvideRuntimeFrontPanel GetRuntimeFrontPanelProvider(this DfirRoot graph)
		{
			// Get also creates the token if needed, so a read before any Set does not fail on a
			// missing token name.
			var token = graph.GetOrCreateNamedSparseAttributeToken<ProviderAttributeValue>(_tokenName);
			return token.GetAttribute(graph)?.Provider;
		}

		/// <summary>
		/// Sets the panel or application graph for which the DFIR should be provided.
		/// </summary>
		/// <param name="graph">The panel or application graph for which the DFIR should be provided.</param>
		///  <param name="frontPanelProvider">The panel or application graph to be set.</param>
		public static void SetRuntimeFrontPanelProvider(this DfirRoot graph, IProvideRuntimeFrontPanel frontPanelProvider)
		{
			// A new wrapper is stored on every call, replacing any previous provider rather than
			// mutating a shared instance.
			var attributeValue = new ProviderAttributeValue { Provider = frontPanelProvider };
			var token = graph.GetOrCreateNamedSparseAttributeToken<ProviderAttributeValue>(_tokenName);
			token.SetAttribute(graph, attributeValue);
		}

		/// <summary>
		/// Sets the PanelIdGeneratorForRuntime dfir attribute value for the panel or application graph
		/// </summary>
		/// <param name="graph">The panel graph or the application graph of the VI.</param>
		/// <param name="idGeneratorForRuntime">The value to be set in the attribute</param>
		public static void SetPanelIdGeneratorForRuntime(this DfirRoot graph, PanelIdGeneratorForRuntime idGeneratorForRuntime)
		{
			var token = graph.GetOrCreateNamedSparseAttributeToken<PanelIdGeneratorForRuntime>(_tokenForIdGenerator);
			token.SetAttribute(graph, idGeneratorForRuntime);
		}

		/// <summary>
		/// Gets the PanelIdGeneratorForRuntime dfir attribute value for the panel or application graph
		/// </summary>
		/// <param name="graph">The panel graph or the application graph of the VI.</param>
		/// <returns>The panel or application graph for which the DFIR should be provided, or null.</returns>
		public static PanelIdGeneratorForRuntime GetPanelIdGeneratorForRuntime(this DfirRoot graph)
		{
			// Returns null when no generator has been set on this graph.
			var token = graph.GetOrCreateNamedSparseAttributeToken<PanelIdGeneratorForRuntime>(_tokenForIdGenerator);
			return token.GetAttribute(graph);
		}
	}
}
