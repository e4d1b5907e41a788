/*
 * Defines a model, exported through MEF with a new instance per import, that holds one data
 * service child and forwards its scripting-companion members to that child. Once imports are
 * satisfied, OnImportsSatisfied creates the data service through the imported composition host and
 * adds it to Children. The DataLogExperimentDataService property reads it back from Children[0],
 * so the scripting members work only after that call has run. CreateGenerator returns a new
 * generator on each call.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Model;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
	[System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
	[Export(typeof(global::NationalInstruments.SourceModel.Modeling.Definition))]
	[NationalInstruments.SourceModel.Modeling.ModelDefinitionType("NationalInstruments.X3.DataLogExperiment.DataServices.DataLogExperiment")]
	[Export(typeof(global::NationalInstruments.X3.DataLogExperiment.DataServices.DataLogExperiment))]
	public class DataLogExperiment : Definition, IModel, IPartImportsSatisfiedNotification, IProvideScriptingCompanion
	{
		// Import
		[Import]
		public ICompositionHost Host { get; set; }

		public DataLogExperiment() {}

		public DataLogExperimentDataService DataLogExperimentDataService
		{
			get
			{
				// Relies on OnImportsSatisfied having added the service first; the as-cast yields
				// null if a child of another type sits at index 0.
				return Children[0] as DataLogExperimentDataService;
			}
		}

		// Post import

		public void OnImportsSatisfied()
		{
			//We need to manually populate the Children of the model 
			DataLogExperimentDataService dataServiceInstance = Host.CreateInstance<DataLogExperimentDataService>();
			Children.Add(dataServiceInstance);
		}

		public IModelGenerator CreateGenerator()
		{
			return new DataLogExperimentGenerator();
		}

		public System.Collections.Generic.IList<ModelBatchRule> ModelBatchRules
		{
			get
			{
				// A fresh empty list is built on every read, so anything a caller adds to it is
				// not kept.
				return new System.Collections.Generic.List<ModelBatchRule>();
			}
		}

		public string ModelName
		{
			get
			{
				return "DataLogExperiment";
			}
		}

		// The experiment has no diagram, so no wires to route.
		public IWiringBehavior DefaultWiringBehavior
		{
			get { return null; }
		}

		#region IProvideScriptingCompanion Members

		public VirtualInstrument ScriptingCompanion
		{
			get
			{
				return DataLogExperimentDataService.ScriptingCompanion;
			}
		}

		public void EnsureScriptingCompanionExists()
		{
			DataLogExperimentDataService.EnsureScriptingCompanionExists();
		}

		public void ScriptCompanionVI()
		{
			DataLogExperimentDataService.ScriptCompanionVI();
		}

		#endregion
	}
}
