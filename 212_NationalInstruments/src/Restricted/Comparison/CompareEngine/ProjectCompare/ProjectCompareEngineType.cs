/*
 * Exports over MEF a factory for the project compare engine. It is bound to project definition
 * types, and each factory instance hands out a single shared engine.
 */
namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
	using System;
	using System.ComponentModel.Composition;
	using NationalInstruments.Comparison;
	using NationalInstruments.SourceModel.Envoys;

	/// <summary>
	/// The compare engine type that creates the project compare engine.
	/// </summary>
	[Export(typeof(IDefinitionCompareEngineType))]
	[BindsToModelDefinitionType("NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager")]
	[BindsToModelDefinitionType("Project", "http://www.ni.com/PlatformFramework")]
	public class ProjectCompareEngineType : IDefinitionCompareEngineType
	{
		/// <summary>
		/// Lazy creates the engine on the first CreateDefinitionCompareEngine call; every later
		/// call returns that same instance.
		/// </summary>
		private readonly Lazy<ProjectCompareEngine> _definitionCompareEngine = new Lazy<ProjectCompareEngine>();

		/// <inheritdoc />
		public IDefinitionCompareEngine CreateDefinitionCompareEngine()
		{
			return _definitionCompareEngine.Value;
		}
	}
}
