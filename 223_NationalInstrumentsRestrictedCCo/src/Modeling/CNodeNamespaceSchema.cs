/*
 * Describes the XML namespace of C node files: its name, current version, oldest compatible
 * version and feature set name. It also lists the XML mutations applied to older files on load.
 * The constructor turns the version strings into Version and OldestCompatibleVersion. The part is
 * shared, so composition creates one instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.CCode.Modeling
{
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class CNodeNamespaceSchema : NamespaceSchema
    {
        public CNodeNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Both version strings are parsed here, so a string that is not well formed fails when
            // the schema is constructed.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse(OldestCompatibleVersionName);
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            get { return FeatureName; }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Each mutation removes an obsolete attribute, InstanceId from CCodeNode and SavedDll from
        /// CCodeNodeDll. Both are tied to version 4.0.0d0.
        /// </summary>
        private readonly IXmlMutation[] _mutations =
        {
            new RemoveAttributeMutation(
                XName.Get("CCodeNode", ParsableNamespaceName),
                "InstanceId",
                VersionExtensions.Parse("4.0.0d0"),
                new DateTime(2015, 5, 13)),
            new RemoveAttributeMutation(
                XName.Get("CCodeNodeDll", ParsableNamespaceName),
                "SavedDll",
                VersionExtensions.Parse("4.0.0d0"),
                new DateTime(2015, 5, 13))
        };


        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations
        {
            get { return _mutations; }
        }

        #region Constants

        /// <summary>
        /// Namespace name used for C node element names and for serializer compatibility checks,
        /// such as in CCodeNodeDll.
        /// </summary>
        public const string ParsableNamespaceName = "http://ccode.example/CCode";
        public const string CurrentVersion = "4.5.0f0";
        /// <summary>
        /// Files older than this version are outside the compatible range.
        /// </summary>
        private const string OldestCompatibleVersionName = "4.5.0d0";
        private const string FeatureName = "C";

        #endregion
    }
}
