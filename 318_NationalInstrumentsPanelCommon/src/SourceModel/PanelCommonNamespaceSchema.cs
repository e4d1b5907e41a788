/*
 * Declares the XML namespace schema for panel documents, giving its current and oldest compatible
 * versions and the list of XML mutations applied to documents in this namespace. The constructor
 * sets both version bounds, and OnImportsSatisfied, which runs after composition has filled the
 * part's imports, builds the mutation array that the Mutations property returns. Until
 * OnImportsSatisfied has run, Mutations returns null, so callers must read it only after
 * composition. PartCreationPolicy Shared means the composition container hands out one instance,
 * so the array is built once per container.
 */
using System;
using System.Collections.Generic;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Parse NamespaceSchema for xmlns:"http://www.ni.com/PanelCommon"
    /// This namespace manages controls, attributes and properties handling for the Panel.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class PanelCommonNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Default XML namespace for the Panel namespace. Use this for all control and attribute tags.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);
        /// <summary>
        /// Name of the namespace. The value of the schema xmlns attribute.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/PanelCommon";
        /// <summary>
        /// Current version of the schema.
        /// </summary>
        private const string CurrentVersion = "6.1.0f0";

        /// <summary>
        /// The set of <see cref="IXmlMutation"/>s used by this <see cref="NamespaceSchema"/>.
        /// </summary>
        private IXmlMutation[] _mutations;

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelCommonNamespaceSchema"/> class.
        /// </summary>
        public PanelCommonNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // The schema's version comes from the same CurrentVersion constant that is passed to
            // the ParsableNamespaceSchema attribute, so the two cannot drift apart.
            Version = CurrentVersion.Parse();
            // The lower bound sits below Version in the same string format: 6.1.0d0 against
            // 6.1.0f0, differing only in the letter-and-number suffix after the patch number.
            OldestCompatibleVersion = "6.1.0d0".Parse();
        }

        /// <inheritdoc />
        public override string FeatureSetName => LocalizedStrings.ParsableNamespaceFeatureName;

        /// <inheritdoc />
        public override string NamespaceName => ParsableNamespaceName;

        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations => _mutations;

        /// <inheritdoc />
        public override void OnImportsSatisfied()
        {
            // The base call runs first so that base-class state, including Host and NamespaceName,
            // is ready before the mutations below read it.
            base.OnImportsSatisfied();

            // Each entry pairs a change with the version it targets and a date, and most entries
            // carry SilentUpgrade. The ControlDefinition rename into the MocCommon namespace
            // appears twice, with different target versions (4.0.0d8 and 4.5.0d0) and different
            // trailing versions. The qualified-name changes come in encoding and delimiter pairs.
            // The first pair covers the whole namespace through Host. The next two pairs act only
            // on the TargetName and LastResolvedName attributes of TypeDefinitionTarget, the
            // element that an earlier entry renames from TypeDefintionTarget.
            _mutations = new IXmlMutation[]
            {
                new ConvertFontPropertyToComponentMutation(XmlNamespace + "Label", "4.0.0d4".Parse(), new DateTime(2015, 6, 30), MutationAttributes.SilentUpgrade),
                new RemovePathAttributeInPathSelectorArrayMutation(),
                new ClusterModelDependencyUpdateMutation(),
                new ElementRenameMutation(XmlNamespace + "TypeDefintionTarget", XmlNamespace + "TypeDefinitionTarget", "4.0.0d7".Parse(), new DateTime(2015, 10, 2), MutationAttributes.SilentUpgrade),
                new ElementRenameMutation(XmlNamespace + "ControlDefinition", XName.Get("ControlDefinition", "http://www.ni.com/MocCommon"), "4.0.0d8".Parse(), new DateTime(2015, 10, 19), MutationAttributes.SilentUpgrade, "4.0.0d4".Parse()),
                new ElementRenameMutation(XmlNamespace + "ControlDefinition", XName.Get("ControlDefinition", "http://www.ni.com/MocCommon"), "4.5.0d0".Parse(), new DateTime(2016, 2, 1), MutationAttributes.SilentUpgrade, "4.5.0d0".Parse()),
                new ElementRenameMutation(XmlNamespace + "Guideline", XName.Get("Guideline", "http://www.ni.com/PlatformFramework"), "4.5.0f0".Parse(), new DateTime(2016, 4, 21), MutationAttributes.SilentUpgrade, "4.6.0d2".Parse()),
                new ElementRenameMutation(XmlNamespace + "GuidelinePanel", XName.Get("GuidelinePanel", "http://www.ni.com/PlatformFramework"), "4.5.0f0".Parse(), new DateTime(2016, 4, 21), MutationAttributes.SilentUpgrade, "4.6.0d2".Parse()),
                new ArrayFixedSizeMutation("4.6.0f0".Parse(), new DateTime(2016, 5, 18), MutationAttributes.SilentUpgrade),
                new AddTabIndexPropertyMutation(XmlNamespace + "Cluster", "4.7.0d0".Parse(), new DateTime(2016, 6, 30), MutationAttributes.SilentUpgrade),
                new AttributeRenameForElementsOfTypeMutation(typeof(VisualModel), Host, XName.Get("ControlDesignTuple"), XName.Get("ControlDesignInfo"), "4.7.0f0".Parse(), new DateTime(2016, 7, 26), MutationAttributes.SilentUpgrade),
                new RemoveAttributeFromElementsOfTypeMutation(typeof(ArrayViewerModel), Host, XName.Get("DataTemplateXaml", ParsableNamespaceName), "4.8.0f0".Parse(), new DateTime(2017, 3, 10), MutationAttributes.SilentUpgrade),
                new ArrayIndexEditorWidthMutation(),
                new MenuPositionMutation(),
                new QualifiedNameEncodingMutation(Host, "5.2.0f0", new DateTime(2018, 4, 24), NamespaceName),
                new QualifiedNameDelimiterMutation(Host, "5.2.0f0", new DateTime(2018, 4, 25), NamespaceName),
                new QualifiedNameEncodingMutation("5.2.0f0", new DateTime(2018, 4, 24), XName.Get("TypeDefinitionTarget", ParsableNamespaceName), "TargetName"),
                new QualifiedNameDelimiterMutation("5.2.0f0", new DateTime(2018, 4, 25), XName.Get("TypeDefinitionTarget", ParsableNamespaceName), "TargetName"),
                new QualifiedNameEncodingMutation("5.2.0f0", new DateTime(2018, 4, 24), XName.Get("TypeDefinitionTarget", ParsableNamespaceName), "LastResolvedName"),
                new QualifiedNameDelimiterMutation("5.2.0f0", new DateTime(2018, 4, 25), XName.Get("TypeDefinitionTarget", ParsableNamespaceName), "LastResolvedName"),
            };
        }
    }
}
