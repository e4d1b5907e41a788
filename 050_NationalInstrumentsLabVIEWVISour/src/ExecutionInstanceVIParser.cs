/*
 * Exports a non-shared XML model parser as IModelParser. It is tagged with ParserNamespace
 * metadata equal to the namespace that ExecutionInstanceVIGenerator writes. It imports a document
 * manager and a composition host.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("ParserNamespace", "http://tempuri.org/ExecutionInstanceVI.xsd")]
    [Export(typeof(IModelParser))]
	internal class ExecutionInstanceVIParser
	: XmlModelParser
	{
		#region Properties

		/// <summary>
		/// Both imports are set by composition after construction, so they are still null inside
		/// the constructor.
		/// </summary>
		[Import]
        public IDocumentManager DocumentManager { get; set; }

        [Import]
        public ICompositionHost Host { get; set; }

        #endregion Properties

		#region Constructor

		public ExecutionInstanceVIParser()
			: base()
		{
		}

		#endregion Constructor

		#region Methods

		protected override bool OnParse()
		{
			return false;
		}

		#endregion Methods
	}
}
