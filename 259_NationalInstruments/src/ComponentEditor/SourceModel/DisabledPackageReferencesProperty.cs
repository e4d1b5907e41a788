using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// This property is an enumerable of strings representing disabled dependency paths.
    /// </summary>
    [ExposeAttachedPropertiesAttribute(typeof(DisabledPackageReferencesProperty), "http://www.ni.com/GComponent.xsd", new string[] { })]
    public class DisabledPackageReferencesProperty
    {
        /// <summary>
        /// The name of the DisabledPackageReferences property as exposed to interested parties
        /// </summary>
        public const string DisabledPackageReferencesPropertyName = "DisabledPackageReferences";

        /// <summary>
        /// PropertySymbol for the Disabled Package References property
        /// </summary>
        public static readonly PropertySymbol DisabledPackageReferencesPropertySymbol =
            Element.ExposeNotificationOnlyEnlistedAttachedProperty(
                XName.Get(DisabledPackageReferencesPropertyName, "http://www.ni.com/GComponent.xsd"),
                PropertySerializers.StringEnumerableSerializer,
                Enumerable.Empty<string>(),
                typeof(IEnumerable<string>));
    }
}
