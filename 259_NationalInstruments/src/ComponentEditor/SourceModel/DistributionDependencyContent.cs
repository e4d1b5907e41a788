/*
 * Models one dependency of a distribution, owned by a DistributionDefinition and persisted as the
 * "DistributionDependencyContent" element in the component editor namespace. The XML parser builds
 * instances through the factory method, and the static PropertySymbol fields expose each value to
 * persistence with a serializer and a default value. Each editable value lives in a backing field.
 * Its setter ignores equal values; otherwise it writes the field and enlists the old and new value
 * in the current transaction as a semantic change. The callback given to each enlistment writes
 * only the field, so replaying a change does not enlist it again. Two static lists cache the enum
 * values whose readiness is allowed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The debugger shows the private DebuggerDisplay string instead of the type name.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class DistributionDependencyContent : Content
    {
        /// <summary>
        /// The same name is used by XmlElementName, the parser factory attribute and the debugger
        /// display, so all three stay in step.
        /// </summary>
        private const string ElementName = "DistributionDependencyContent";

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, ComponentEditorPersistence.NamespaceName); }
        }

        /// <summary>
        /// Gets the <see cref="DistributionDefinition"/> that contains this <see cref="DistributionDependencyContent"/>.
        /// </summary>
        public DistributionDefinition DistributionDefinition { get { return (DistributionDefinition)Owner; } }

        /// <summary>
        /// The attribute ties this method to the element name and namespace, so the XML parser can
        /// create an instance and initialize it from the create info.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, ComponentEditorPersistence.NamespaceName)]
        public static DistributionDependencyContent CreateDistributionDependencySource(IElementCreateInfo elementCreateInfo)
        {
            var dependency = new DistributionDependencyContent();
            dependency.Init(elementCreateInfo);

            return dependency;
        }
        
        /// <summary>
        /// Starts as an empty string, which matches the symbol's default value, so a new
        /// dependency's name is not written as a non-default value.
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// Gets or sets the name of the dependency, this value is used for matching in the software of the end user.
        /// </summary>
        public const string NamePropertyName = "Name";
        public string Name
        {
            get { return _name; }
            set
            {
                var oldValue = _name;
                // string.Equals is ordinal, case-sensitive and accepts null, so assigning the same
                // text adds no transaction item, while a change of case does.
                if (!string.Equals(oldValue, value))
                {
                    _name = value;
                    // The field is set before enlisting. The callback writes the field directly,
                    // so undoing or redoing the change does not pass through this setter again.
                    this.EnlistPropertyItem(NamePropertyName, oldValue, _name, (str, _) => _name = str, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The setter goes through the property, so a change through this symbol is enlisted in
        /// the transaction.
        /// </summary>
        public static readonly PropertySymbol NamePropertySymbol = ExposeStaticProperty<DistributionDependencyContent>(
            NamePropertyName,
            obj => obj._name,
            (obj, value) => obj.Name = (String)value,
            PropertySerializers.StringSerializer,
            defaultValue: string.Empty);
        
        private string _displayName = string.Empty;

        /// <summary>
        /// Gets or sets the human readable user facing name of this dependency.
        /// </summary>
        public const string DisplayNamePropertyName = "DisplayName";
        /// <summary>
        /// Falls back to Name when no display name is set. For example, with Name "Foo" and an
        /// empty display name, this returns "Foo". Assigning an empty string clears the override.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (!string.IsNullOrEmpty(_displayName))
                {
                    return _displayName;
                }

                return _name;
            }
            set
            {
                var oldValue = _displayName;
                if (!string.Equals(oldValue, value))
                {
                    _displayName = value;
                    this.EnlistPropertyItem(DisplayNamePropertyName, oldValue, _displayName, (str, _) => _displayName = str, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The getter reads the raw field rather than the property, so a display name that only
        /// falls back to Name is persisted as the empty default.
        /// </summary>
        public static readonly PropertySymbol DisplayNamePropertySymbol = ExposeStaticProperty<DistributionDependencyContent>(
            DisplayNamePropertyName,
            obj => obj._displayName,
            (obj, value) => obj._displayName = (String)value,
            PropertySerializers.StringSerializer,
            defaultValue: string.Empty);

        private string _version = string.Empty;

        /// <summary>
        /// Gets or sets the version of the dependency. This value is used for matching in the software of the end user.
        /// </summary>
        public const string VersionPropertyName = "Version";
        /// <summary>
        /// Compared and enlisted the same way as Name, with an empty string as the default.
        /// </summary>
        public string Version
        {
            get { return _version; }
            set
            {
                var oldValue = _version;
                if (!string.Equals(oldValue, value))
                {
                    _version = value;
                    this.EnlistPropertyItem(VersionPropertyName, oldValue, _version, (str, _) => _version = str, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Like Name, this symbol goes through the property, so a change through it is enlisted
        /// in the transaction.
        /// </summary>
        public static readonly PropertySymbol VersionPropertySymbol = ExposeStaticProperty<DistributionDependencyContent>(
            VersionPropertyName,
            obj => obj.Version,
            (obj, value) => obj.Version = (String)value,
            PropertySerializers.StringSerializer,
            defaultValue: string.Empty);

        /// <summary>
        /// The maintainer name follows the same equality check and enlistment pattern as Name,
        /// starting as empty.
        /// </summary>
        private string _maintainerName = string.Empty;

        /// <summary>
        /// Gets or sets the name of the entity or vendor who makes this dependency.
        /// </summary>
        public const string MaintainerNamePropertyName = "MaintainerName";
        public string MaintainerName
        {
            get { return _maintainerName; }
            set
            {
                var oldValue = _maintainerName;
                if (!string.Equals(oldValue, value))
                {
                    _maintainerName = value;
                    this.EnlistPropertyItem(MaintainerNamePropertyName, oldValue, _maintainerName, (str, _) => _maintainerName = str, TransactionHints.Semantic);
                }
            }
        }

        public static readonly PropertySymbol MaintainerNamePropertySymbol = ExposeStaticProperty<DistributionDependencyContent>(
            MaintainerNamePropertyName,
            obj => obj.MaintainerName,
            (obj, value) => obj.MaintainerName = (String)value,
            PropertySerializers.StringSerializer,
            defaultValue: string.Empty);

        /// <summary>
        /// Built lazily on first access and then shared by every instance.
        /// </summary>
        private static List<DistributionDependencyVersionRequirement> _supportedVersionRequirements;

        /// <summary>
        /// Gets the supported version requirement option for the version of the dependency.
        /// </summary>
        public static IEnumerable<DistributionDependencyVersionRequirement> SupportedVersionRequirements
        {
            get
            {
                if (_supportedVersionRequirements == null)
                {
                    // Enum.GetValues lists every defined value, and only those whose readiness is
                    // allowed are kept in the cached list.
                    _supportedVersionRequirements = Enum.GetValues(typeof(DistributionDependencyVersionRequirement)).Cast<DistributionDependencyVersionRequirement>().Where(value => CodeReadinessAttributeHelpers.HasAllowedReadiness(value)).ToList();
                }

                return _supportedVersionRequirements;
            }
        }

        /// <summary>
        /// Any matches the default declared on VersionRequirementPropertySymbol.
        /// </summary>
        private DistributionDependencyVersionRequirement _versionRequirement = DistributionDependencyVersionRequirement.Any;

        /// <summary>
        /// Gets or sets the operator that should be used while matching the "Version".
        /// </summary>
        public const string VersionRequirementPropertyName = "VersionRequirement";
        public DistributionDependencyVersionRequirement VersionRequirement
        {
            get { return _versionRequirement; }
            set
            {
                var oldValue = _versionRequirement;
                // Enum values are compared with Equals, so reassigning the current requirement
                // enlists nothing.
                if (!oldValue.Equals(value))
                {
                    _versionRequirement = value;
                    this.EnlistPropertyItem(VersionRequirementPropertyName, oldValue, _versionRequirement, (str, _) => _versionRequirement = str, TransactionHints.Semantic);
                }
            }
        }

        public static readonly PropertySymbol VersionRequirementPropertySymbol = ExposeStaticProperty<DistributionDependencyContent>(
            VersionRequirementPropertyName,
            obj => obj.VersionRequirement,
            (obj, value) => obj.VersionRequirement = (DistributionDependencyVersionRequirement)value,
            PropertySerializers.CreateEnumSerializer<DistributionDependencyVersionRequirement>(),
            defaultValue: DistributionDependencyVersionRequirement.Any);

        /// <summary>
        /// False by default, matching the default declared on IncludedPropertySymbol.
        /// </summary>
        private bool _included;

        /// <summary>
        /// States whether this definition should be published with this distribution definition or this should be resolved using default assumptions.
        /// </summary>
        private const string IncludedPropertyName = "Included";
        /// <summary>
        /// Private, so outside this class the value is reached only through the internal
        /// IncludedPropertySymbol, whose setter still goes through this property and enlists the
        /// change.
        /// </summary>
        private bool Included
        {
            get { return _included; }
            set
            {
                var oldValue = _included;
                if (oldValue != value)
                {
                    _included = value;
                    this.EnlistPropertyItem(IncludedPropertyName, oldValue, _included, (str, _) => _included = str, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The default value is false, matching the boolean serializer and value.
        /// </summary>
        internal static readonly PropertySymbol IncludedPropertySymbol = ExposeStaticProperty<DistributionDependencyContent>(
            IncludedPropertyName,
            obj => obj.Included,
            (obj, value) => obj.Included = (bool)value,
            PropertySerializers.BooleanSerializer,
            defaultValue: false);

        /// <summary>
        /// Built lazily and filtered by allowed readiness in the same way as
        /// SupportedVersionRequirements.
        /// </summary>
        private static List<DistributionDependencyRequirementType> _supportedRequirementTypes;

        /// <summary>
        /// Gets the supported requirement type for the dependency.
        /// </summary>
        public static IEnumerable<DistributionDependencyRequirementType> SupportedRequirementTypes
        {
            get
            {
                if (_supportedRequirementTypes == null)
                {
                    _supportedRequirementTypes = Enum.GetValues(typeof(DistributionDependencyRequirementType)).Cast<DistributionDependencyRequirementType>().Where(value => CodeReadinessAttributeHelpers.HasAllowedReadiness(value)).ToList();
                }

                return _supportedRequirementTypes;
            }
        }

        /// <summary>
        /// RuntimeRequired matches the default declared on RequirementTypePropertySymbol.
        /// </summary>
        private DistributionDependencyRequirementType _dependencyRequirementType = DistributionDependencyRequirementType.RuntimeRequired;

        public const string RequirementTypePropertyName = "RequirementType";
        public DistributionDependencyRequirementType RequirementType
        {
            get { return _dependencyRequirementType; }
            set
            {
                var oldValue = _dependencyRequirementType;
                // An equal requirement type returns without enlisting; otherwise the change is
                // recorded like the other properties.
                if (!oldValue.Equals(value))
                {
                    _dependencyRequirementType = value;
                    this.EnlistPropertyItem(RequirementTypePropertyName, oldValue, _dependencyRequirementType, (str, _) => _dependencyRequirementType = str, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The setter goes through RequirementType, so changes made through this symbol are
        /// enlisted.
        /// </summary>
        public static readonly PropertySymbol RequirementTypePropertySymbol = ExposeStaticProperty<DistributionDependencyContent>(
            RequirementTypePropertyName,
            obj => obj.RequirementType,
            (obj, value) => obj.RequirementType = (DistributionDependencyRequirementType)value,
            PropertySerializers.CreateEnumSerializer<DistributionDependencyRequirementType>(),
            defaultValue: DistributionDependencyRequirementType.RuntimeRequired);

        // For debugging only
        private string DebuggerDisplay
        {
            // Doubled braces print literal braces. For example, Name "Lib" and Version "1.0" give
            // "{DistributionDependencyContent} Lib (op 1.0)", where op is the string mapped from
            // VersionRequirement.
            get { return string.Format("{{{0}}} {1} ({2} {3})", ElementName, Name, PackageBuilder.NipkgHelpers.MapVersionRequirementToString(VersionRequirement), Version); }
        }
    }
}
