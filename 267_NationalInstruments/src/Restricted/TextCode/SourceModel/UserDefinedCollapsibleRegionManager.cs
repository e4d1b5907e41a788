using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using System.Linq;

namespace NationalInstruments.Restricted.TextCode.SourceModel
{
	/// <summary>
	/// Element that manages all the user defined collapsible regions for a code element
	/// </summary>
	public class UserDefinedCollapsibleRegionManager : UserSetting
	{
		/// <summary>
		/// This namespace must match the one used by the factory attribute, or saved files will not
		/// load back into this type.
		/// </summary>
		private const string XmlNamespace = "http://www.vendor.example/TextCode.Editor";

		private OwnerComponentCollection _components;

		/// <summary>
		/// Name of the UserDefinedCollapsibleRegionManager xml element
		/// </summary>
		public const string ElementName = "UserDefinedCollapsibleRegionManager";

		/// <summary>
		/// Constructor
		/// </summary>
		public UserDefinedCollapsibleRegionManager()
		{
		}

		/// <summary>
		/// Constructor with parent specified
		/// </summary>
		/// <param name="element">Parent element</param>
		public UserDefinedCollapsibleRegionManager(Element element)
			: base(element)
		{
		}

		/// <inheritdoc />
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, XmlNamespace); }
		}

		/// <summary>
		/// Factory Method to create <see cref="UserDefinedCollapsibleRegionManager"/> element from xml
		/// </summary>
		/// <param name="elementCreateInfo">The create info used to create the element.</param>
		/// <returns>The newly created element.</returns>
		[XmlParserFactoryMethod(ElementName, XmlNamespace)]
		public static UserDefinedCollapsibleRegionManager CreateUserDefinedCollapsibleRegionManager(IElementCreateInfo elementCreateInfo)
		{
			var element = new UserDefinedCollapsibleRegionManager();
			element.Init(elementCreateInfo);
			return element;
		}

		/// <summary>
		/// Returns all user defined collapsible regions contained by this collapsible region manager.
		/// </summary>
		public IEnumerable<UserDefinedCollapsibleRegion> UserDefinedCollapsibleRegions
		{
			get
			{
				// Filters to regions so any other component type in the collection is ignored.
				return Components.OfType<UserDefinedCollapsibleRegion>();
			}
		}

		/// <inheritdoc />
		public override IEnumerable<Element> Components
		{
			// Created lazily on first access, so the parameterless factory path also gets a
			// collection.
			[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
					Justification = "Constructor is guaranteed to initialize _components.")]
			get { return _components ?? (_components = new OwnerComponentCollection(this)); }
		}

		/// <inheritdoc />
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
			Justification = "options argument is validated by call to ComponentsForGenerate.")]
		public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
		{
			// Skipped at save time when there is nothing to write, so files without folded regions
			// gain no empty element.
			return !ComponentsForGenerate(options).Any();
		}

		/// <summary>
		/// Add the specified <see cref="UserDefinedCollapsibleRegion"/> to the persisted settings
		/// </summary>
		/// <param name="region">Region setting to persist</param>
		/// <exception cref="System.InvalidOperationException">The specified setting has already been persisted.</exception>
		public void AddSetting(UserDefinedCollapsibleRegion region)
		{
			// Duplicates are found by start and end offsets only; a region differing just in
			// collapsed state still counts as already persisted.
			UserDefinedCollapsibleRegion persistedRegion = GetRegionSetting(region);
			if (persistedRegion != null)
			{
				throw new System.InvalidOperationException("UserDefinedCollapsibleRegion setting already exists.");
			}
			// A fresh copy is stored so the caller's instance is never owned by this manager.
			persistedRegion = new UserDefinedCollapsibleRegion(region.StartOffset, region.EndOffset, region.IsCollapsed);
			AddComponent(persistedRegion);
		}

		private UserDefinedCollapsibleRegion GetRegionSetting(UserDefinedCollapsibleRegion region)
		{
			// Uses default generation options, so the lookup sees the same components that would
			// be written out.
			foreach (UserDefinedCollapsibleRegion regionSetting in ComponentsForGenerate(new ElementGenerationOptions(default(GenerationReason))))
			{
				if (regionSetting.StartOffset == region.StartOffset && regionSetting.EndOffset == region.EndOffset)
				{
					return regionSetting;
				}
			}

			return null;
		}
	}
}
