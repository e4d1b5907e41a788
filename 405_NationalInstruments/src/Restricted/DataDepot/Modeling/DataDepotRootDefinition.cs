/*
 * Models the root of a data depot as a definition that can be saved and loaded.
 * CreateDataDepotDefinition, registered under the "DataDepot" definition type and XML element,
 * builds an instance with default settings. XmlElementName names that same element. PersistImports
 * is exposed through a property symbol with a boolean serializer. UseDefaultRecordingNameAlways
 * and the in-progress capture names are kept only in fields, and no property symbol exposes them.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Annotations;
using NationalInstruments.SourceModel.Envoys;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.DataDepot.Modeling
{
    /// <summary>
    /// Defines the root of a data depot.
    /// </summary>
    [ModelDefinitionType("DataDepot")]
    public class DataDepotRootDefinition : Definition
    {
        #region Scene

        /// <summary>
        /// Starts true, the same value passed as the last argument to ExposeStaticProperty for
        /// PersistImportsPropertySymbol, so keep the two in step.
        /// </summary>
        private bool _persistImports = true;
        private bool _useDefaultRecordingName = false;

        /// <summary>
        /// The name of the <see cref="DataDepotRootDefinition.PersistImports"/> property.
        /// </summary>
        public const string PersistImportsPropertyName = nameof(PersistImports);

        /// <summary>
        /// The <see cref="PropertySymbol"/> of the <see cref="PersistImports"/> property.
        /// </summary>
        public static readonly PropertySymbol PersistImportsPropertySymbol = ExposeStaticProperty<DataDepotRootDefinition>(
               PersistImportsPropertyName, definition => definition.PersistImports, (definition, persistImports) => definition.PersistImports = (bool)persistImports, PropertySerializers.BooleanSerializer, true);

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // The name and namespace match the strings in the XmlParserFactoryMethod attribute on
            // CreateDataDepotDefinition, so an element written under this name is read back
            // through that factory.
            get { return XName.Get("DataDepot", "http://www.ni.com/PlatformFramework"); }
        }

        /// <summary>
        /// Creates a <see cref="DataDepotRootDefinition"/>.
        /// </summary>
        [XmlParserFactoryMethod("DataDepot", "http://www.ni.com/PlatformFramework")]
        [ExportDefinitionFactory("DataDepot")]
        [StaticBindingKeywords("ProjectDefaultCopyPasteServiceOptOut")]
        [StaticBindingKeywords("ProjectDefaultDragDropServiceOptOut")]
        public static Element CreateDataDepotDefinition(IElementCreateInfo elementCreateInfo)
        {
            // The new instance starts with PersistImports true, UseDefaultRecordingNameAlways
            // false and an empty capture name list.
            var dataDepotDefinition = new DataDepotRootDefinition();
            return dataDepotDefinition;
        }

        public bool PersistImports
        {
            get { return _persistImports; }
            set { _persistImports = value; }
        }

        public bool UseDefaultRecordingNameAlways
        {
            get { return _useDefaultRecordingName; }
            set { _useDefaultRecordingName = value; }
        }

        private List<string> _inProgressCaptures = new List<string>();

        /// <summary>
        /// Returns the backing list itself rather than a copy, so names added or removed through it
        /// are seen by every caller.
        /// </summary>
        public IList<string> InProgressCaptureNames
        {
            get { return _inProgressCaptures; }
        }
        #endregion
    }
}
