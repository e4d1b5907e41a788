/*
 * Writes an ExecutionInstanceVI to XML as one empty element that carries only its Name attribute.
 * Generate casts the element, writes it and then flushes. ExecutionInstanceVI.AcceptVisitor calls
 * GenerateExecutionInstanceVI directly, and that method writes without flushing.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(ExecutionInstanceVIGenerator))]
    public class ExecutionInstanceVIGenerator
	: XmlModelGenerator, IModelGenerator
	{
		#region Constructor

		public ExecutionInstanceVIGenerator()
		{
		}

		#endregion Constructor

		#region Properties

        [Import]
        public ICompositionHost Host { get; set; }

        #endregion Properties

		#region Methods

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public override void Generate(Element element, PropertyContext propertyContext)
		{
			// This cast throws for any element that is not an ExecutionInstanceVI.
			GenerateExecutionInstanceVI((ExecutionInstanceVI)element);
			XmlWriter.Flush();
		}

		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO - I don't know why this can't be the base type")]
		public void GenerateExecutionInstanceVI(ExecutionInstanceVI vi)
		{
			// The same namespace string is the ParserNamespace metadata on
			// ExecutionInstanceVIParser, so keep the two strings in step.
			XmlWriter.WriteStartElement("ExecutionInstanceVI", "http://tempuri.org/ExecutionInstanceVI.xsd");
			XmlWriter.WriteAttributeString("Name", vi.Name.ToString());
			XmlWriter.WriteEndElement(); //ExecutionInstanceVI
		}

		#endregion Methods
	}
}
