/*
 * Declares the XML schema for DspDiagram documents: its namespace, its current version and the
 * ordered mutations the persistence layer applies to older files. The composition container shares
 * a single instance. The mutation list is built only in OnImportsSatisfied, so Mutations returns
 * null until that has run.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Mutation;
using System.Collections.Generic;
using System;
using NationalInstruments.VI.SourceModel.Mutation;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using System.Reflection;
using NationalInstruments.Restricted.Fpga.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(Namespace, CurrentVersion)]
    internal sealed class DspDiagramNamespaceSchema : NamespaceSchema
    {        
        public const string Namespace = "http://www.ni.com/LabVIEW.DspDiagram";

        public const string CurrentVersion = "6.2.0f0";

        private IXmlMutation[] _mutations;

        public DspDiagramNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // The current version and the oldest compatible version are both parsed from the same
            // CurrentVersion string.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            get { return "Multirate Diagram"; }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            get { return Namespace; }
        }

        /// <inheritdoc />
        public sealed override IEnumerable<IXmlMutation> Mutations
        {
            get
            {
                return _mutations;
            }
        }

        public override void OnImportsSatisfied()
        {
            base.OnImportsSatisfied();

            // The array is built here, after base.OnImportsSatisfied, rather than in the
            // constructor, and two entries take Host. Entries are listed in ascending version
            // order. Each mutation receives the version it belongs to, and several also receive
            // the namespace or the DataInitialization element name with DataFile.
            _mutations = new IXmlMutation[]
            {
                new DataInitializationDataTypeMutation("4.0.0d0", new DateTime(2015, 5, 22)),
                new AlgorithmIntegrationNodeDefaultBuildSpecMutation(Namespace, "4.0.0d0"),
                new DspDiagramModelRemoveFrontPanelMutation("4.5.0f0", new DateTime(2017, 7, 6)),
                new QualifiedNameEncodingMutation(Host, "5.2.0f0", new DateTime(2018, 4, 24), Namespace),
                new QualifiedNameDelimiterMutation(Host, "5.2.0f0", new DateTime(2018, 4, 25), Namespace),
                new QualifiedNameEncodingMutation("6.1.0f0", new DateTime(2018,06,26), XName.Get("DataInitialization", Namespace), "DataFile"),
                new QualifiedNameDelimiterMutation("6.1.0f0", new DateTime(2018,06,26), XName.Get("DataInitialization", Namespace), "DataFile"),
                new BuildArrayCanToggleMutation("6.2.0d0", new DateTime(2018,7,17))
            };
        }
    }
}
