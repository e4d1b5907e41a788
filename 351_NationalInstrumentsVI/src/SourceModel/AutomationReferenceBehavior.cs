namespace NationalInstruments.VI.SourceModel
{
	using System.Xml.Linq;
	using MocCommon;
	using MocCommon.SourceModel;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;

	/// <summary>
	/// Represents a default behavior for the AutomationRefnum Type sink terminals.
	/// </summary>
	public class AutomationReferenceBehavior : LiteralBehavior
	{
		/// <summary>
		/// Element name written into and read from the VI XML; changing it breaks loading of saved
		/// files.
		/// </summary>
		private const string ElementName = "AutomationRefnumBehavior";

		/// <summary>
		/// Parser for AutomationReferenceBehavior.
		/// </summary>
		/// <param name="elementCreateInfo">ElementCreateInfo.</param>
		/// <returns>Element's instance that has been parsed.</returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static AutomationReferenceBehavior Create(IElementCreateInfo elementCreateInfo)
		{
			var newInstance = new AutomationReferenceBehavior();
			newInstance.Initialize(elementCreateInfo);
			return newInstance;		
		}

		/// <inheritdoc/>
		public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

		/// <summary>
		/// Initializes a new instance of the <see cref="AutomationReferenceBehavior"/> class.
		/// </summary>
		protected AutomationReferenceBehavior()
		{
		}

		/// <inheritdoc/>
		public override string Facade => "AutomationRefnum";
	}
}
