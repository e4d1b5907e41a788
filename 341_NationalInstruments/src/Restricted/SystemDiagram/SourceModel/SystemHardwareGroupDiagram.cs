using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Windows;
using System.Xml.Linq;
using PropertySerializers = NationalInstruments.SourceModel.Persistence.PropertySerializers;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Represents the definition of a diagram that is associated with a dynamic slot.
	/// </summary>
	internal class SystemHardwareGroupDiagram : SystemHardwareDiagram, ILayoutableFactory
	{
		/// <summary>
		/// Must match the XmlParserFactoryMethod name and XmlElementName, or saved diagrams will
		/// not parse back to this type.
		/// </summary>
		private const string ElementName = "SystemHardwareGroupDiagram";
		private SystemHardwareGroup _group;
		private string _groupUniqueId;
		private string _groupName;

		/// <summary>
		/// Constructs a new SystemHardwareGroupDiagram
		/// </summary>
		public SystemHardwareGroupDiagram(SystemHardwareGroup group)
		{
			// SetGroup reads Name and UniqueId at once, so a null group throws here.
			SetGroup(group);
			IsContentVisible = true;
		}

		/// <summary>
		/// Constructs a new SystemHardwareGroupDiagram with a default Group.
		/// This constructor is used when xml parsing
		/// </summary>
		public SystemHardwareGroupDiagram()
		{
			// The parser path starts on the default group; the real group is resolved after
			// parsing from the persisted name and id.
			SetGroup(SystemHardwareConstants.DefaultSystemHardwareGroup);
			IsContentVisible = true;
		}

		/// <summary>
		/// Gets the group.
		/// </summary>
		public override SystemHardwareGroup Group => _group;

		/// <inheritdoc/>
		public override double Weight => Group?.Weight ?? 0;

		/// <inheritdoc/>
		public override XName XmlElementName => XName.Get(ElementName, ModelSchema.SystemDiagramNamespaceName);

		/// <summary>
		/// Keeps the cached name and id in step with the group, since those two fields are what
		/// gets saved and read back.
		/// </summary>
		private void SetGroup(SystemHardwareGroup newGroup)
		{
			_group = newGroup;
			_groupName = _group.Name;
			_groupUniqueId = _group.UniqueId;
		}

		/// <summary>
		/// Parser factory method for creating a SystemHardwareGroupDiagram.
		/// </summary>
		/// <param name="elementCreateInfo">The element create info.</param>
		/// <returns>Returns the Create SystemHardwareGroupDiagram.</returns>
		[XmlParserFactoryMethod(ElementName, ModelSchema.SystemDiagramNamespaceName)]
		public static SystemHardwareGroupDiagram Create(IElementCreateInfo elementCreateInfo)
		{
			var systemHardwareGroupDiagram = new SystemHardwareGroupDiagram();
			systemHardwareGroupDiagram.Init(elementCreateInfo);
			return systemHardwareGroupDiagram;
		}

		/// <inheritdoc/>
		protected override void Init(IElementCreateInfo info)
		{
			base.Init(info);

			// Only parsed diagrams need fixup; diagrams built from a group already hold the right
			// one.
			if (!info.ForParse)
			{
				return;
			}

			// Runs after parse so the GroupName and GroupUniqueId setters have already filled the
			// fields from the xml.
			info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => PostParseFixup(this, info), "SystemHardwareGroupDiagramPostParseFixupName");
		}

		private static void PostParseFixup(SystemHardwareGroupDiagram groupDiagram, IElementCreateInfo info)
		{
			// Reuses an existing group with this id when there is one, so diagrams that share a
			// group end up with the same instance.
			var group = SystemHardwareGroupProvider.CreateOrRetrieveSystemHardwareGroup(groupDiagram._groupUniqueId, groupDiagram._groupName);
			groupDiagram.SetGroup(group);
		}

		ILayoutable ILayoutableFactory.Create(LayoutPolicy policy)
		{
			return new SystemHardwareGroupDiagramLayoutable(this, policy);
		}

		/// <summary>
		/// Represents the PropertySymbol of a <see cref="SystemHardwareGroupDiagram"/>'s GroupName
		/// </summary>
		public static readonly PropertySymbol GroupNameProperty =
			ExposeStaticProperty(
				"GroupName",
				(SystemHardwareGroupDiagram obj) =>
				{
					return obj._groupName;
				},
				(obj, value) =>
				{
					// Only the cached field changes here; Group is updated later by the post-parse
					// fixup.
					obj._groupName = (string)value;
				},
				PropertySerializers.StringSerializer,
				LocalizationHelpers.NotLocalized("Default"));

		/// <summary>
		/// Represents the PropertySymbol of a <see cref="SystemHardwareGroupDiagram"/>'s GroupUniqueId
		/// </summary>
		public static readonly PropertySymbol GroupUniqueIdProperty =
			ExposeStaticProperty(
				"GroupUniqueId",
				(SystemHardwareGroupDiagram obj) =>
				{
					return obj._groupUniqueId;
				},
				(obj, value) =>
				{
					obj._groupUniqueId = (string)value;
				},
				PropertySerializers.StringSerializer,
				LocalizationHelpers.NotLocalized("Default"));
	}
}
