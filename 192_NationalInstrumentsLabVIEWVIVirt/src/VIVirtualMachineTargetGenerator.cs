namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    using NationalInstruments.SourceModel.Modeling.Persistence;
    using NationalInstruments.SourceModel.Modeling;

    /// <summary>
	/// Defines the model generator for the VIVirtualMachine Meta Model.
	/// </summary>
	public class VIVirtualMachineTargetGenerator : XmlModelGenerator, IModelGenerator
    {
		/// <summary>
		/// Generates the model into XML.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <param name="propertyContext">The property context used during generation which keeps track
        /// of the current xml, serialization context and interpreted elements used during generation.</param>
		public override void Generate(Element model, PropertyContext propertyContext)
		{			
            // This namespace must equal the ParserNamespace metadata on the parser, or the written
            // XML will not be routed back to it.
            XmlWriter.WriteStartElement("VIVMTarget", "http://www.ni.com/VIVMTarget.xsd");

            // Writes only an empty root element; the model carries no persisted properties, so
            // nothing from it is serialized.
            XmlWriter.WriteEndElement();
		}
    }
}
