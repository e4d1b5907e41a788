using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Map the old VI format name mapping rules.
    /// </summary>
    [Export(typeof(INameMappingProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VINameMappingProvider : INameMappingProvider
    {
        static string _resourcePath;
        // A list of all available Rules
        static List<NameMappingRule> _rules;
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "TODO")]
        static VINameMappingProvider()
        {
            // The rules are loaded once by the static constructor and are then shared by every
            // instance.
            _resourcePath = "NationalInstruments.LabVIEW.VI.SourceModel.Resources.NameMappingRules.xml";
            LoadNameMappingRules();
        }

        static void LoadNameMappingRules()
        {
            // _rules will be an ordered list of all rules
            _rules = new List<NameMappingRule>();

            // get a reader so we can walk the xml and pull out the rules
            using Stream ruleFile = typeof(VINameMappingProvider).Assembly.GetManifestResourceStream(_resourcePath);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            using XmlReader reader = XmlReader.Create(ruleFile, settings);

            // Skip over first 3 nodes (well-formed-xml, element, whitespace)
            reader.Read();
            // The reader must be placed inside the root element before the loop, because the loop
            // stops at the first end element.
            reader.Read();
            // The third read assumes one extra node; since the settings ignore whitespace, it may
            // consume the first child instead.
            reader.Read();	// Whitespace sometimes (always in current testing)
            string oldName, newName, oldNS, newNS;
            NameMappingRule step;
            // Reading stops at the first end element, which is expected to be the root's closing
            // tag; rules nested deeper would end the loop early.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.IsStartElement("Rule"))
                {
                    // A missing attribute is stored as null in the rule rather than rejected.
                    oldName = reader.GetAttribute("OldName");
                    newName = reader.GetAttribute("NewName");
                    oldNS = reader.GetAttribute("OldNs");
                    newNS = reader.GetAttribute("NewNs");
                    step = new NameMappingRule { OldName = oldName, OldXmlns = oldNS, NewName = newName, NewXmlns = newNS };
                    // Rules are kept in file order, and that order is what OrderedRules exposes.
                    _rules.Add(step);
                }
                reader.Read();
            }
        }

        /// <summary>
        /// Get the list of all name mapping rules.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<NameMappingRule> OrderedRules
        {
            // Callers receive the shared static list itself, so any change they make affects every
            // instance.
            get { return _rules; }
        }
    }
}
