/*
 * Declares the shared schema for the MXI devices system-model namespace, giving its name, its
 * feature-set name and the range of file versions it accepts. It also defines a forward mutation
 * that rewrites older project files. The schema's constructor parses the current and oldest
 * compatible versions, and Mutations returns a fixed array that is empty here. The mutation
 * renames old process and content-kind names to this namespace's names, removes content references
 * to the renamed item, and reports an added namespace only when something changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Mxi.Devices.SystemModel
{
    /// <summary>
    /// Define a parsable namespace with a xml version and a .NET assembly version.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class MxiDevicesSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Name used to differentiate this namespace from others
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel";

        /// <summary>
        /// Read both by the ParsableNamespaceSchema attribute, which needs a constant, and by the
        /// constructor, so the declared and parsed versions always agree.
        /// </summary>
        const string CurrentVersion = "4.5.0f0";     // The current version of interest, one past most final one

        /// <summary>
        /// Instantiate a new NamespaceSchema that provides the namespace backend for the MXI Devices plugin.
        /// </summary>
        public MxiDevicesSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            Version = VersionExtensions.Parse(CurrentVersion);
            // Together with Version this bounds the file versions the schema treats as compatible.
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        /// <inheritdoc/>
        public override string FeatureSetName
        {
            // A fixed display label, independent of the namespace name.
            get { return "MXI Devices SystemDesigner Plugin"; }
        }

        /// <inheritdoc/>
        public override string NamespaceName
        {
            // Returning the same constant the attribute uses keeps the property and the attribute
            // registration identical.
            get { return ParsableNamespaceName; }
        }

        /// <inheritdoc/>
        public override IEnumerable<IXmlMutation> Mutations
        {
            // Returns the array itself, so callers enumerate an empty sequence.
            get { return _mutations; }
        }

        /// <summary>
        /// Empty, so this schema supplies no XML mutations through Mutations.
        /// </summary>
        private readonly IXmlMutation[] _mutations =
        {
        };
    }

    /// <summary>
    /// Backwards compatibility from 4.0.0d0
    /// </summary>
    internal class MxiMutations_4_0_0d0 : ForwardMutation
    {
        /// <summary>
        /// Passes the version string this mutation migrates from, with a timestamp, to
        /// ForwardMutation.
        /// </summary>
        public MxiMutations_4_0_0d0()
            : base("4.0.0d0", new DateTime(2015, 9, 3))
        {
        }

        /// <summary>
        /// Returns true only when at least one rename or deletion changed the element, and in that
        /// case fills addedNamespaces.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // The out parameter must be assigned on every path, including the early return for
            // files that are not project files.
            addedNamespaces = null;
            // make sure the root element is a sd project file
            if (!MutationHelpers.IsProjectFile(rootElement))
                return false;

            // names lists used by both file mutations
            var nameMutations = new List<Tuple<string, string>>
            {
                    new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Desktop/SystemModel}NiPcie8371]NiPcie8371", "[{http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel}Pcie8371]Pcie8371"),
                        new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Desktop/SystemModel}MxieBoard]MxieBoard", "[{http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel}Pcie8371]Pcie8371"),
                new Tuple<string, string>("{http://www.ni.com/SystemDesigner/Desktop/SystemModel}NiPcie8371", "{http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel}Pcie8371"),
                new Tuple<string, string>("{http://www.ni.com/SystemDesigner/Desktop/SystemModel}MxieBoard", "{http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel}Pcie8371"),
                new Tuple<string, string>("ContentKind_{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.MxieBoard", "ContentKind_{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DesktopModule"),
            
            };    

            // Bracketed forms appear before the bare forms they contain, and two legacy names both
            // map to Pcie8371, so files using either old name end up with the same item.
            bool applyFileChanges;
            applyFileChanges = MutateUtilities.MutateProcessName(rootElement, nameMutations);

            // Uses non-short-circuit |=, so the deletion runs even when renaming already changed
            // something, and a deletion alone is enough to report a change.
            applyFileChanges |= MutateUtilities.DeleteContentReferences(rootElement,"[{http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel}Pcie8371]Pcie8371");

            // Reports the framework namespace at its parsed version as added, but only when the
            // file was altered; otherwise addedNamespaces stays null.
            if (applyFileChanges)
                addedNamespaces = new Dictionary<string,Version>{{"http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel", VersionExtensions.Parse("4.0.0d0")}};

            return applyFileChanges;
        }
    }
}
