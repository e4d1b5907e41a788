/*
 * Holds the G library subtype's single setting, the EnableDebugging flag, persisted as the
 * "GllConfiguration" element in the component editor namespace. The private constructor means
 * instances come only from Create, which the XML parser also calls. The setter returns early on an
 * equal value; otherwise it writes the field and enlists the change as semantic in the current
 * transaction. The static symbol exposes the flag to persistence with a default of false and
 * routes writes through the property, so they are enlisted too.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    public class GllConfiguration : Content, IProvideComponentProperties
    {
        private GllConfiguration() { }

        [XmlParserFactoryMethod(XmlElementNameString, ComponentEditorPersistence.NamespaceName)]
        public static GllConfiguration Create(IElementCreateInfo createInfo)
        {
            var element = new GllConfiguration();
            element.Init(createInfo);
            return element;
        }
        
        private bool _enableDebugging;
        public const string EnableDebuggingPropertyName = "EnableDebugging";
        public bool EnableDebugging
        {
            get
            {
                return _enableDebugging;
            }
            set
            {
                var oldValue = _enableDebugging;
                if (value.Equals(oldValue))
                {
                    return;
                }
                _enableDebugging = value;
                    // The callback writes only the field, so undo and redo do not re-enter the
                    // setter or enlist again.
                    this.EnlistPropertyItem(EnableDebuggingPropertyName, oldValue, _enableDebugging, (b, _) => _enableDebugging = b, TransactionHints.Semantic);
            }
        }

        public static readonly PropertySymbol EnableDebuggingPropertySymbol = ExposeStaticProperty<GllConfiguration>(
            EnableDebuggingPropertyName,
            obj => obj.EnableDebugging,
            (obj, value) => obj.EnableDebugging = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <inheritdoc/>
        public bool IsPersisted => true;

        private const string XmlElementNameString = "GllConfiguration";

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(XmlElementNameString, ComponentEditorPersistence.NamespaceName);
    }
}
