namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	using System.ComponentModel.Composition;
	using NationalInstruments.Composition;
	using NationalInstruments.Composition.BuildSupport;
	using NationalInstruments.Core;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.Restricted.SystemModel.SourceModel;
	using NationalInstruments.Search;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SystemDiagram.SourceModel;
	using NationalInstruments;

	/// <summary>
	/// MEF definition for the display information of the system annotation element.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[Export(typeof(ICatalogDisplayInfoRegistry))]
	[Export(typeof(IMetadataRegistrationStrategyFactory))]
	public class SystemAnnotationMetadataProvider : DefaultCatalogDisplayInfoRegistry
	{
		/// <summary>
		/// Default constructor for the class <see cref="SystemAnnotationMetadataProvider"/>
		/// </summary>
		public SystemAnnotationMetadataProvider()
			: base(new HierarchicalMetadataRegistrationStrategy())
		{
			
		}
	}
}
