using System.Xml.Linq;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
	internal class ConversionReportDefinition : Definition
	{
		#region Definition Type

		/// <summary>
		/// Type string that binds this definition to its project-item service factory through
		/// BindsToModelDefinitionType.
		/// </summary>
		public const string ModelDefinitionTypeString = "NationalInstruments.ConversionReport.ConversionReport";

		public const string ElementName = "ConversionReport";

		/// <summary>
		/// Gets the name on an XML Element that identifies a ConversionReportDefinition.
		/// </summary>
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/PlatformFramework");

		/// <summary>
		/// Helper method used by the the Element Creation framework to create a <see cref="ConversionReportDefinition"/>in a <see cref="XmlParserFactoryMethodAttribute"/> context.
		/// </summary>
		/// <param name="elementCreateInfo">Defines contextual information required to create an element.  Defined by the Element Creation framework.</param>
		/// <returns>The defintion that was created.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/PlatformFramework")]
		[ExportDefinitionFactory(ModelDefinitionTypeString)]
		public static NationalInstruments.SourceModel.Element CreateConversionReport(IElementCreateInfo elementCreateInfo)
		{
			var newConversionReport = new ConversionReportDefinition();
			newConversionReport.Initialize(elementCreateInfo);

			return newConversionReport;
		}

		/// <summary>
		/// Initializes an element that has been deserialized from a .lvlp file or cloned from another element.
		/// </summary>
		/// <param name="info">Defines contextual information required to initialize an element.</param>
		protected override void Initialize(IElementCreateInfo info)
		{
			base.Initialize(info);

			var createInfo = info.QueryService<EnvoyCreateInfo>().FirstOrDefault();
			if (createInfo != null && createInfo.Reason.IsForFile())
			{
				// Only set the StoragePath when .lvlp is loaded
				_storagePath = createInfo.StoragePath;
			}
		}

		private ConversionReportDefinition()
		{
		}

		#endregion

		#region Saved Properties

		/// <summary>
		/// Gets the full path to the conversion report.
		/// </summary>
		public string StoragePath
		{
			get
			{
				// A rooted stored path is returned unchanged; a relative one is resolved against
				// the referencing envoy's base directory.
				if (LongPath.IsPathRooted(_storagePath))
				{
					return _storagePath;
				}

				// Without a project or storage manager the result is an empty string, not the
				// relative stored path.
				var propertyValue = string.Empty;
				if (Project != null && Project.StorageManager != null)
				{
					// When the base directory is empty the relative stored path is returned as it
					// is.
					var storagePath = Envoy.GetBaseDirectory(ReferencingEnvoy);

					if (!string.IsNullOrEmpty(storagePath))
					{
						var fullStoragePath = Project.StorageManager.MakeFullStoragePath(_storagePath, storagePath);
						propertyValue = fullStoragePath;
					}
					else
					{
						// This should only be returned for cloned ConversionReportDefinitions that
						// are not yet associated with a project
						propertyValue = _storagePath;
					}
				}

				return propertyValue;
			}
		}

		/// <summary>
		/// Null while no envoy refers to this definition.
		/// </summary>
		private Project Project => ReferencingEnvoy?.Project;

		/// <summary>
		/// Private backing of storage path that will be used during serialization and dirty checking.
		/// Do not use it for Save, use the public one to get fullStoragePath.
		/// </summary>
		private string _storagePath;

		/// <summary>
		/// The Optional <see cref="PropertySymbol"/> used to represent the configuration filename property.
		/// </summary>
		public static readonly PropertySymbol StoragePathPropertySymbol = ExposeStaticProperty<ConversionReportDefinition>(
			"StoragePath",
			obj => obj._storagePath,
			(obj, value) => obj._storagePath = (string)value,
			PropertySerializers.StringSerializer,
			null,
			PropertySymbolAttributes.Serialized);

		#endregion
	}
}
