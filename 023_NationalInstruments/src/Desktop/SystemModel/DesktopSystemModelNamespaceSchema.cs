/*
 * Declares the desktop system model namespace schema: its current and oldest compatible versions,
 * its feature set, and the ordered XML mutations it exposes for migrating older files. It lists
 * two forward-only mutations. One adds the Mxi system model namespace to project files, and the
 * nested one adds the default compiled target keyword to the bindings of the dev system envoy.
 * Both throw NotSupportedException if asked to migrate backward.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Desktop.SystemModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// A parsable namespace schema class to support schema mutations for this namespace as a class
    /// embedded into the target parsing plug-in.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class DesktopSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The ParsableNamespaceSchema attribute and Version both read this constant, so they stay
        /// in step only as long as neither gets its own literal.
        /// </summary>
        private const string CurrentVersion = "5.1.0f0";
        /// <summary>
        /// The parsable namespace name.
        /// </summary>
        public const string ParsableNamespaceName = DesktopNamespaceSchema.XmlNamespace;

        /// <summary>
        /// The XML namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(DesktopNamespaceSchema.XmlNamespace);

        /// <summary>
        /// Each entry carries its own version. The keyword mutation is tagged 4.5.0f0, which is
        /// older than the oldest compatible version set in the constructor.
        /// </summary>
        private readonly IXmlMutation[] mMutations = new IXmlMutation[]
        {
            new MxiMutations_4_0_0d0(),
            new AddDefaultCompiledTargetKeywordToDevSystemMutation("4.5.0f0".Parse(), new System.DateTime(2017,4,12))
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="DesktopSystemModelNamespaceSchema"/> class.
        /// </summary>
        public DesktopSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            this.Version = CurrentVersion.Parse();
            this.OldestCompatibleVersion = "5.1.0d0".Parse();
        }

        /// <inheritdoc />
        public sealed override string FeatureSetName { get { return DesktopNamespaceSchema.DesktopFeatureSetName; } }

        /// <inheritdoc />
        public sealed override string NamespaceName { get { return DesktopSystemModelNamespaceSchema.ParsableNamespaceName; } }

        /// <inheritdoc />
        public sealed override IEnumerable<IXmlMutation> Mutations { get { return this.mMutations; } }

        /// <summary>
        /// A mutation class that adds the new DefaultCompiledTarget to the DevSystem
        /// </summary>
        private class AddDefaultCompiledTargetKeywordToDevSystemMutation : IXmlMutation
        {
            public AddDefaultCompiledTargetKeywordToDevSystemMutation(Version version, DateTime dateAdded)
            {
                Version = version;
                DateAdded = dateAdded;
            }

            /// <inheritdoc />
            public MutationAttributes Attributes
            {
                get { return MutationAttributes.ForwardOnly; }
            }

            /// <inheritdoc />
            public DateTime DateAdded { get; }

            /// <inheritdoc />
            public Version Version { get; }

            /// <inheritdoc />
            public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
            {
                // Picks the first NameScopingEnvoy in the platform framework XML namespace whose
                // ModelDefinitionType names the desktop DevSystem type.
                var devSystemEnvoy = (from x in rootElement.Descendants(XName.Get("NameScopingEnvoy", "http://www.ni.com/PlatformFramework"))
                                      where x.Attribute("ModelDefinitionType").Value == "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem"
                                      select x).FirstOrDefault();

                var keyword = "{http://www.ni.com/MocCommon}DefaultCompiledTarget";
                // The && chain short-circuits, so bindings are touched only when an envoy exists
                // and lacks the keyword, and true is returned only when MutateBindings reports
                // success. For example, Bindings "A,B" reaches MutateBindings, while Bindings
                // "A,K" with K being the keyword stops at NeedsKeyword and returns false.
                if (devSystemEnvoy != null
                    && NeedsKeyword(devSystemEnvoy, keyword)
                    && MutationHelpers.MutateBindings(devSystemEnvoy, string.Empty, keyword))
                {
                    // Reports the MocCommon namespace at 5.0.0d1 as newly referenced, since the
                    // added keyword is qualified with that namespace.
                    addedNamespaces = new Dictionary<string, Version>
                    {
                        {"http://www.ni.com/MocCommon", "5.0.0d1".Parse() }
                    };
                    return true;
                }

                // The out parameter must be set on every path, and null means no namespace was
                // added.
                addedNamespaces = null;
                return false;
            }

            // Return true if the binding needs to have the given keyword added, false if it has the keyword already
            private bool NeedsKeyword(XElement envoy, string keyword)
            {
                // Bindings is split on commas, and a missing attribute gives null through ?.,
                // which counts as needing the keyword. Matching is exact per item, so an item with
                // a leading space does not equal the keyword.
                var bindings = envoy.Attribute("Bindings")?.Value.Split(',').ToList();
                return bindings == null || !bindings.Contains(keyword);
            }

            /// <inheritdoc />
            public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
            {
                throw new NotSupportedException();
            }
        }
    }
}
