/*
 * Describes a component subtype's rules: its display name and identifier, how many top-level and
 * exported items it allows as ComponentCardinality values, whether diagrams can be protected, and
 * checks per model definition type and per platform.
 */
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Component
{
    public interface IComponentSubtypeSemanticProperties
    {
        string ComponentSubtypeDisplayName { get; }

        string ComponentSubtypeIdentifier { get; }

        ComponentCardinality TopLevelCardinality { get; }

        ComponentCardinality ExportCardinality { get; }

        bool CanDiagramsBeProtected { get; }

        bool CanBeExported(BindingKeyword modelDefinitionType);

        bool CanBeTopLevel(BindingKeyword modelDefinitionType);

        bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType);

        bool SupportsPlatform(XName platformName);
    }
}
