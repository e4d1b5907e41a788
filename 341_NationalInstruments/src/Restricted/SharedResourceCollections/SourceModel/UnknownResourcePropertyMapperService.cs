using System;
using NationalInstruments.Restricted.SharedResourceCollections.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
	/// <summary>
	/// Defines the user facing properties for the "unknown card" process.
	/// </summary>
	internal class UnknownResourcePropertyMapperService : SystemDiagramPropertyMapperService
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UnknownResourcePropertyMapperService"/> class.
		/// Protected constructor to force use of Create().
		/// </summary>
		protected UnknownResourcePropertyMapperService()
		{
		}

		/// <summary>
		/// Create the process factory.
		/// </summary>
		/// <returns>A new instance of the process factory for the unknown card process.</returns>
		/// <remarks>We need to have a special Create method
		/// to differentiate the UnknownDeviceProcessFactory from the "unknown card" GProcessFactory
		/// since both services are being registered on a Process.USM instance.</remarks>
		public static UnknownResourcePropertyMapperService CreateService()
		{
			var factory = new UnknownResourcePropertyMapperService();
			// Init is virtual, so it is called here after construction and not from the
			// constructor.
			factory.Init();
			return factory;
		}

		/// <summary>
		/// Configure the mappings.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			MapUserFacingProperties();
		}


		/// <summary>
		/// Override the alias name property so that instead of displaying the unknown card's alias name, display 'Device not found'.
		/// </summary>
		protected override IUserFacingProperty<ISystemModelContent> AliasNameProperty
		{
			// Every unknown card shows the same fixed text in place of its own alias.
			get { return new UserFacingConstantProperty(LocalizedStrings.SharedResourceCollection_UnknownCardText); }
		}

		/// <summary>
		/// Map the special "unknown" card icon to this card.
		/// </summary>
		protected void MapUserFacingProperties()
		{
			Uri sourceUniqueResourceUri =
				ResourceHelpers.MakeResourceUri(typeof (SharedResourceCollectionSourceModelImages),
				                "SharedResourceCollections/SourceModel/Images/TargetCardUnknownResource_96.xml");
			UserFacingPropertyMapper.SetMapping(
				"CardIcon",
				new UserFacingConstantProperty(sourceUniqueResourceUri));
		}
	}
}
