/*
 * Models one dependency entry of a distribution as a source-model element persisted in XML under a
 * fixed element name and namespace. Each persisted value is registered as a static property symbol
 * that pairs a getter, a setter, a serializer and a default. The parser factory method builds and
 * initializes an instance whenever that element is read. Each public setter returns early on an
 * unchanged value. Otherwise it stores the new value and enlists the old and new values with the
 * transaction recruiter, passing a callback that writes the backing field directly. Two static
 * lists cache the enum values whose readiness is allowed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// A distribution dependency content item. Specifies the properties of a dependency.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public sealed class DistributionDependencyContent : Content
    {
        #region Fields
        /// <summary>
        /// The element name and namespace build both XmlElementName and the parser factory
        /// registration, so changing one without the other would stop saved elements from being
        /// matched to this class.
        /// </summary>
        private const string ElementName = "DistributionDependencyContent";
        private const string NamespaceUri = "http://www.ni.com/GComponent.xsd";
        /// <summary>
        /// Each property name is used twice: as the persisted key in its property symbol and as the
        /// name enlisted with every change. Renaming it changes the stored format as well.
        /// </summary>
        private const string NamePropertyName = "Name";
        private const string DisplayNamePropertyName = "DisplayName";
        private const string VersionPropertyName = "Version";
        private const string MaintainerNamePropertyName = "MaintainerName";
        private const string VersionRequirementPropertyName = "VersionRequirement";
        private const string IncludedPropertyName = "Included";
        private const string RequirementTypePropertyName = "RequirementType";
        #endregion

        /// <include file='Documentation\DiagramInterpretation.xdoc' path='//doc/distributionDependencyContentConstructorDoc/*'/>
        public DistributionDependencyContent()
        {
        }

        #region Symbols

        /// <summary>
        /// The symbol reads the raw field but writes through the Name setter, so assigning a value
        /// through the symbol goes through the equality check and enlists a transaction item.
        /// </summary>
        private static readonly PropertySymbol _namePropertySymbol = ExposeStaticProperty<DistributionDependencyContent>(
            NamePropertyName,
            item => item._name,
            (item, value) => item.Name = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Unlike the others, this symbol reads and writes _displayName directly. It bypasses the
        /// getter's fallback to Name, so an unset display name is persisted as empty rather than as
        /// a copy of the name. It also bypasses the setter's change enlistment.
        /// </summary>
        private static readonly PropertySymbol _displayNamePropertySymbol =
            ExposeStaticProperty<DistributionDependencyContent>(
                DisplayNamePropertyName,
                item => item._displayName,
                (item, value) => item._displayName = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        private static readonly PropertySymbol _versionPropertySymbol = ExposeStaticProperty<DistributionDependencyContent>(
            VersionPropertyName,
            item => item.Version,
            (item, value) => item.Version = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        private static readonly PropertySymbol _maintainerNamePropertySymbol =
            ExposeStaticProperty<DistributionDependencyContent>(
                MaintainerNamePropertyName,
                item => item.MaintainerName,
                (item, value) => item.MaintainerName = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// The default HigherOrEqual matches the field initializer of _versionRequirement, so a
        /// value equal to the default and a freshly constructed instance agree.
        /// </summary>
        private static readonly PropertySymbol _versionRequirementPropertySymbol =
            ExposeStaticProperty<DistributionDependencyContent>(
                VersionRequirementPropertyName,
                item => item.VersionRequirement,
                (item, value) => item.VersionRequirement = (DistributionDependencyVersionRequirement)value,
                PropertySerializers.CreateEnumSerializer<DistributionDependencyVersionRequirement>(),
                DistributionDependencyVersionRequirement.HigherOrEqual);

        /// <summary>
        /// The default is false, matching the boolean serializer and setter.
        /// </summary>
        private static readonly PropertySymbol _includedPropertySymbol =
            ExposeStaticProperty<DistributionDependencyContent>(
                IncludedPropertyName,
                item => item.Included,
                (item, value) => item.Included = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// The default Default matches the initializer of _dependencyRequirementType.
        /// </summary>
        private static readonly PropertySymbol _requirementTypePropertySymbol =
            ExposeStaticProperty<DistributionDependencyContent>(
                RequirementTypePropertyName,
                item => item.RequirementType,
                (item, value) => item.RequirementType = (DistributionDependencyRequirementType)value,
                PropertySerializers.CreateEnumSerializer<DistributionDependencyRequirementType>(),
                DistributionDependencyRequirementType.Default);
        #endregion

        #region Source.Implementation

        #region Overriden Members


        /// <summary>
        /// Gets the <see cref="System.Xml.Linq.XName"/> for the Xml element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, NamespaceUri);

        #endregion

        /// <summary>
        /// Gets the <see cref="DistributionDefinition"/> that owns this element.
        /// </summary>
        public DistributionDefinition DistributionDefinition => (DistributionDefinition)Owner;

        #region Factory Methods

        /// <summary>
        /// The attribute registers this method as the creator for elements whose name and namespace
        /// equal ElementName and NamespaceUri.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NamespaceUri)]
        public static DistributionDependencyContent CreateDistributionDependencySource(IElementCreateInfo elementCreateInfo)
        {
            var distributionDependency = new DistributionDependencyContent();
            // Initialize runs before the instance is returned, so callers only receive an element
            // that has been given its create info.
            distributionDependency.Initialize(elementCreateInfo);
            return distributionDependency;
        }
        #endregion

        #endregion

        #region Properties
        private string _name = string.Empty;

        /// <summary>
        /// Gets or sets a string that contains the name of the dependency.
        /// </summary>
        public string Name
        {
            get => _name;

            set
            {
                var old = _name;
                // The static string.Equals is an ordinal comparison that accepts nulls. Setting
                // "abc" over "abc", or null over null, returns without enlisting anything. Null
                // over an empty string is treated as a change.
                if (string.Equals(old, value))
                    return;

                _name = value;
                // The field is assigned before enlisting. The callback writes _name directly
                // rather than calling this setter, so restoring a value does not enlist a second
                // item.
                TransactionRecruiter.EnlistPropertyItem(this, NamePropertyName, old, _name, (str, _) => _name = str, TransactionHints.Semantic);
            }
        }

        private string _displayName = string.Empty;

        /// <summary>
        /// Gets or sets a string that contains the display name of the dependency.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // IsNullOrEmpty makes both null and "" fall back to the name. For example, with
                // Name "Foo" and no display name set, this returns "Foo". Setting DisplayName to
                // "" restores that fallback.
                if (!string.IsNullOrEmpty(_displayName))
                    return _displayName;
                return _name;
            }

            set
            {
                var old = _displayName;
                // The comparison uses the raw field, not the fallback. With Name "Foo" and no
                // display name, setting DisplayName to "Foo" still stores "Foo" and enlists a
                // change.
                if (string.Equals(old, value))
                    return;

                _displayName = value;
                TransactionRecruiter.EnlistPropertyItem(this, DisplayNamePropertyName, old, _displayName, (str, _) => _displayName = str, TransactionHints.Semantic);
            }
        }

        private string _version = string.Empty;


        /// <summary>
        /// Gets or sets a string that contains the version of the dependency.
        /// </summary>
        public string Version
        {
            get => _version;

            set
            {
                var old = _version;
                // Same pattern as Name: an ordinal equality check, then assign, then enlist with a
                // callback that touches only the field.
                if (string.Equals(old, value))
                    return;

                _version = value;
                TransactionRecruiter.EnlistPropertyItem(this, VersionPropertyName, old, _version, (str, _) => _version = str, TransactionHints.Semantic);
            }
        }

        private string _maintainerName = string.Empty;

        /// <summary>
        /// Gets or sets a string that contains the maintainer name of the dependency.
        /// </summary>
        public string MaintainerName
        {
            get => _maintainerName;

            set
            {
                var old = _maintainerName;
                // Same pattern as Name, so an identical maintainer name produces no transaction
                // item.
                if (string.Equals(old, value))
                    return;

                _maintainerName = value;
                TransactionRecruiter.EnlistPropertyItem(this, MaintainerNamePropertyName, old, _maintainerName, (str, _) => _maintainerName = str, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Null until SupportedVersionRequirements is first read, then kept for the lifetime of the
        /// process.
        /// </summary>
        private static List<DistributionDependencyVersionRequirement> _supportedVersionRequirements;

        /// <summary>
        /// Gets an <see cref="IEnumerable{T}"/> that contains the supported values for <see cref="VersionRequirement"/>.
        /// </summary>
        public static IEnumerable<DistributionDependencyVersionRequirement> SupportedVersionRequirements
        {
            get
            {
                // The list is built once from every enum value, kept in Enum.GetValues order, and
                // filtered to values whose HasAllowedReadiness is true. Later changes to readiness
                // are not reflected until the process restarts.
                if (_supportedVersionRequirements == null)
                    _supportedVersionRequirements = Enum.GetValues(typeof(DistributionDependencyVersionRequirement)).Cast<DistributionDependencyVersionRequirement>().Where(value => value.HasAllowedReadiness()).ToList();

                return _supportedVersionRequirements;
            }
        }

        private DistributionDependencyVersionRequirement _versionRequirement = DistributionDependencyVersionRequirement.HigherOrEqual;
        /// <summary>
        /// Gets or sets a <see cref="DistributionDependencyVersionRequirement"/> that specifies how to interpret the version constraint of the dependency.
        /// </summary>
        public DistributionDependencyVersionRequirement VersionRequirement
        {
            get => _versionRequirement;

            set
            {
                var old = _versionRequirement;
                // The enum Equals check skips enlistment when the same requirement is assigned
                // again.
                if (old.Equals(value))
                    return;

                _versionRequirement = value;
                TransactionRecruiter.EnlistPropertyItem(this, VersionRequirementPropertyName, old, _versionRequirement, (str, _) => _versionRequirement = str, TransactionHints.Semantic);
            }
        }

        private bool _included;
        /// <summary>
        /// This property is private, so within this class it is reached only through the Included
        /// property symbol and its own transaction callback.
        /// </summary>
        private bool Included
        {
            get => _included;
            set
            {
                var old = _included;
                // Setting false on a fresh instance is a no-op, because the field already defaults
                // to false.
                if (old == value)
                    return;

                _included = value;
                TransactionRecruiter.EnlistPropertyItem(this, IncludedPropertyName, old, _included, (str, _) => _included = str, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Cached the same way as _supportedVersionRequirements: null until first read of
        /// SupportedRequirementTypes.
        /// </summary>
        private static List<DistributionDependencyRequirementType> _supportedRequirementTypes;

        /// <summary>
        /// Gets an <see cref="IEnumerable{T}"/> that contains the supported values for <see cref="RequirementType"/>.
        /// </summary>
        public static IEnumerable<DistributionDependencyRequirementType> SupportedRequirementTypes
        {
            get
            {
                // The list holds only requirement types with allowed readiness, in Enum.GetValues
                // order. RequirementType itself accepts any value; this list is not checked by its
                // setter.
                if (_supportedRequirementTypes == null)
                    _supportedRequirementTypes = Enum.GetValues(typeof(DistributionDependencyRequirementType)).Cast<DistributionDependencyRequirementType>().Where(value => value.HasAllowedReadiness()).ToList();

                return _supportedRequirementTypes;
            }
        }

        private DistributionDependencyRequirementType _dependencyRequirementType = DistributionDependencyRequirementType.Default;
        /// <summary>
        /// Gets or sets a <see cref="DistributionDependencyRequirementType"/> that specifies what kind of dependency this is.
        /// </summary>
        public DistributionDependencyRequirementType RequirementType
        {
            get => _dependencyRequirementType;

            set
            {
                var old = _dependencyRequirementType;
                // Assigning the current requirement type returns early, so no transaction item is
                // recorded.
                if (old.Equals(value))
                    return;

                _dependencyRequirementType = value;
                TransactionRecruiter.EnlistPropertyItem(this, RequirementTypePropertyName, old, _dependencyRequirementType, (str, _) => _dependencyRequirementType = str, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// The debugger text uses Name rather than DisplayName, and shows the requirement mapped to
        /// a string followed by the version, so an empty Version leaves only the requirement inside
        /// the parentheses.
        /// </summary>
        private string DebuggerDisplay => "{DistributionDependencyContent} "
                                          + this.Name + " ("
                                          + this.VersionRequirement.MapVersionRequirementToString() + " " + this.Version + ")";
        #endregion
    }
}
