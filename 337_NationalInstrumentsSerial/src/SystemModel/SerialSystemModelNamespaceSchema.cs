/*
 * Declares the serial system-model XML namespace, its version and its localized feature name, and
 * exports the schema as one shared part. Other serial types, such as the symbols and the process
 * service builder, use ParsableNamespaceName as their key.
 */
using System;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using NationalInstruments.Serial.Resources;

namespace NationalInstruments.Serial.SystemModel
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [Foundation.PreserveAttribute(AllMembers = true)]
    public sealed class SerialSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The Serial.SystemDesign.SystemModel namespace.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Serial.SystemDesign/SystemModel";

        /// <summary>
        /// The current version for the Serial.SystemDesign.SystemModel namespace.
        /// </summary>
        public const string CurrentVersion = "17.0.0d0";

        /// <summary>
        /// Creates an instance of the <see cref="SerialSystemModelNamespaceSchema"/>.
        /// </summary>
        public SerialSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Both properties are set from CurrentVersion, so no older version falls inside the
            // compatible range.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            // Resolved from resources each time it is read, so the value follows the current
            // localization.
            get { return LocalizedStrings.SerialSystemModelFeatureName; }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }
    }
}
