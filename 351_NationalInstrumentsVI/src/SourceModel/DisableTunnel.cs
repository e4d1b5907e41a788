using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents a tunnel on a disable structure.
	/// </summary>
	public class DisableTunnel : StackedStructureTunnel
	{
		private const string ElementName = "DisableStructure.Tunnel";

		/// <summary>
		/// VIBD XML element name.
		/// </summary>
		public override System.Xml.Linq.XName XmlElementName
		{
			get { return System.Xml.Linq.XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
		}

		/// <summary>
		/// Factory method to create an empty instance of DisableTunnel.
		/// </summary>
		/// <param name="elementCreateInfo">Element creation context.</param>
		/// <returns>A new instance of a DisableTunnel.</returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static DisableTunnel Create(IElementCreateInfo elementCreateInfo)
		{
			var model = new DisableTunnel();
			model.Initialize(elementCreateInfo);
			return model;
		}

		/// <summary>
		/// Changing the metadata default makes unwired inputs on these tunnels pass default data,
		/// and it affects what serialization treats as the default value.
		/// </summary>
		static DisableTunnel()
		{
			// Disable structure tunnels default the input default-If-Unwired property to true.
			DefaultIfUnwiredPropertySymbol.OverrideMetadata(new NationalInstruments.DynamicProperties.SerializablePropertySymbolMetadata(true), typeof(DisableTunnel));
		}

		/// <summary>
		/// Returns the owning DisableStructure.
		/// </summary>
		public DisableStructure DisableStructure
		{
			// The cast throws if the tunnel is owned by anything other than a DisableStructure.
			get { return (DisableStructure)Owner; }
		}

		/// <summary>
		/// Constructs an instance of DisableTunnel.
		/// </summary>
		public DisableTunnel()
		{
			// The instance value is set too, to match the overridden metadata default.
			DefaultIfUnwired = true;
		}

		/// <summary>
		/// Accept an <see cref="IElementVisitor"/>.
		/// </summary>
		/// <param name="visitor">The <see cref="IElementVisitor"/>.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// VI-aware visitors get the specific callback; all others fall back to the generic
			// tunnel visit.
			var vi = visitor as IVirtualInstrumentVisitor;
			if (vi != null)
				vi.VisitDisableTunnel(this);
			else
				base.AcceptVisitor(visitor);
		}
	}
}
