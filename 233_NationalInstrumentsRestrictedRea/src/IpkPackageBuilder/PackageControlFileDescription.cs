using NationalInstruments.Restricted.RealTime.IpkPackageBuilder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// Represents control file data for a IPK Debian package
    /// </summary>
    public sealed class PackageControlFileDescription : IIpkPackageControlFileDescription
    {
        /// <summary>
        /// Shared empty defaults for every instance. Setters replace the reference instead of
        /// modifying the list, so these stay empty.
        /// </summary>
        private static readonly IReadOnlyList<IpkPackageName> _emptyIpkPackageNameArray = new IpkPackageName[0];
        private static readonly IReadOnlyList<IpkPackageDependency> _emptyDependsArray = new IpkPackageDependency[0];
        private static readonly IReadOnlyList<string> _emptyStringArray = new string[0];

        private IpkPackageName _packageName;
        private string _source = string.Empty;
        private string _homepage = string.Empty;
        private string _description = string.Empty;
        private string _section = string.Empty;
        private IReadOnlyList<string> _architecture = _emptyStringArray;
        private IReadOnlyList<IpkPackageDependency> _depends = _emptyDependsArray;
        private IReadOnlyList<IpkPackageName> _recommends = _emptyIpkPackageNameArray;
        private IReadOnlyList<IpkPackageName> _suggests = _emptyIpkPackageNameArray;
        private IReadOnlyList<IpkPackageName> _enhance = _emptyIpkPackageNameArray;
        private IReadOnlyList<IpkPackageName> _provides = _emptyIpkPackageNameArray;
        private IReadOnlyList<IpkPackageName> _conflicts = _emptyIpkPackageNameArray;
        private IReadOnlyList<IpkPackageName> _breaks = _emptyIpkPackageNameArray;
        private IReadOnlyList<IpkPackageName> _replaces = _emptyIpkPackageNameArray;
        private IpkPackagePriority _priority = IpkPackagePriority.Optional;
        private IpkPackageVersion _version = IpkPackageVersion.Default;
        private MaintainerIdentifier _maintainer = MaintainerIdentifier.Default;

        /// <summary>
        /// Keyed by field name, so each name holds at most one field.
        /// </summary>
        private readonly IDictionary<IpkUserDefinedFieldName, IpkUserDefinedField> _userDefinedFields = new Dictionary<IpkUserDefinedFieldName, IpkUserDefinedField>();

        /// <summary>
        /// Constructs an instance of IpkPackageControlFileDescription.
        /// </summary>
        public PackageControlFileDescription()
        {
            // Defaults go through the validating setters, so they must pass the same checks as
            // caller-supplied values.
            Priority = IpkPackagePriority.Optional;
            Maintainer = IpkPackageControlFileFieldHelpers.DefaultMaintainer;
            Section = "misc";
        }

        /// <summary>
        /// Constructs an instance of IpkPackageControlFileDescription
        /// </summary>
        /// <param name="package">Package name.</param>
        /// <param name="version">Package version.</param>
        /// <param name="architecture">Package architecture.</param>
        /// <param name="description">Package description.</param>
        public PackageControlFileDescription(IpkPackageName package, IpkPackageVersion version, IEnumerable<string> architecture, string description) : this()
        {
            // The Package and Version setters store the value without validation.
            Package = package;
            Version = version;
            // Assigned to the field directly, so the Architecture setter's
            // StrictValidateStringValues check does not run here. A null argument throws
            // ArgumentNullException from ToList.
            _architecture = architecture.ToList();
            // Source defaults to the package name's string form and passes through ValidateSource.
            Source = (string)package;
            Description = description;
        }

        /// <summary>
        /// The package name.
        /// </summary>
        /// <remarks>
        ///   required.
        /// </remarks>
        public IpkPackageName Package { get { return _packageName; } set { _packageName = value; } }

        /// <summary>
        /// The package version. Cannot contain spaces and must contain a revision preceded by a dash or a hyphen.
        /// </summary>
        /// <remarks>
        ///   required.
        /// </remarks>
        public IpkPackageVersion Version { get { return _version; } set { _version = value; } }

        /// <summary>
        /// Specifies for which machine the package has been created so that architecture dependent files cannot be installed on a different host system.
        /// </summary>
        /// <remarks>
        ///   required.
        /// </remarks>
        public IEnumerable<string> Architecture { get { return _architecture; } set { _architecture = IpkPackageControlFileFieldHelpers.StrictValidateStringValues(value, nameof(Architecture)); } }

        /// <summary>
        /// The maintainer's name and email address. The name must come first, then the email address inside angle brackets in the RFC822 format.
        /// </summary>
        /// <remarks>
        ///   required.
        /// </remarks>
        public MaintainerIdentifier Maintainer { get { return _maintainer; } set { _maintainer = IpkPackageControlFileFieldHelpers.ValidateValueNotNull(value); } }

        /// <summary>
        /// Description of the package, the format is described in detail in the Policy manual. It has two parts, the synopsis on the first line and the longer description on the following lines.
        /// </summary>
        /// <remarks>
        ///   required.
        /// </remarks>
        public string Description { get { return _description; } set { _description = IpkPackageControlFileFieldHelpers.ValidateValueNotNull(value); } }

        /// <summary>
        /// Classification of the package in distribution sections.
        /// </summary>
        /// <remarks>
        ///   required.
        /// </remarks>
        public string Section { get { return _section; } set { _section = IpkPackageControlFileFieldHelpers.StrictValidateStringValue(value, nameof(Section)); } }

        /// <summary>
        /// Advisory only; used by the package management system to tell how important it is to install this package. Valid priority values are "required", "important", "standard", "optional" and "extra".
        /// </summary>
        /// <remarks>
        ///   required.
        /// </remarks>
        public IpkPackagePriority Priority { get { return _priority; } set { _priority = IpkPackageControlFileFieldHelpers.ValidatePriorityValue(value); } }

        /// <summary>
        /// The name of the original source package this binary package is generated from, if different from the name of the binary package itself. It also allows to list alternate versions in parenthesis, if the binary package was built from another version of the source package to satisfy versioned source relationships.
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public string Source { get { return _source; } set { _source = IpkPackageControlFileFieldHelpers.ValidateSource(value); } }

        /// <summary> 
        /// The URL of the upstream project's home page, if any.
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public string Homepage { get { return _homepage; } set { _homepage = IpkPackageControlFileFieldHelpers.ValidateHomepage(value); } }

        /// <summary>
        /// Depends lists packages that this package requires to install. For example, the PyGTK module depends on the python and the gtk+ packages. Thus, Depends: python, gtk+ (>> 1.4.4).
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public IEnumerable<IpkPackageDependency> Depends
        { 
            get { return _depends; }
            // ToList copies the input, so later changes to the caller's sequence are not seen, and
            // a null value throws ArgumentNullException. The other list setters below behave the
            // same way.
            set { _depends = value.ToList(); }
        }

        /// <summary>
        /// RECOMMENDS lists packages that would be found together with this one in all but unusual installations.
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public IEnumerable<IpkPackageName> Recommends { get { return _recommends; } set { _recommends = value.ToList(); } }

        /// <summary>
        /// Suggests is used to declare that one package may be more useful with one or more others.
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public IEnumerable<IpkPackageName> Suggests { get { return _suggests; } set { _suggests = value.ToList(); } }

        /// <summary>
        /// List packages enhanced by the package being defined.
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public IEnumerable<IpkPackageName> Enhances { get { return _enhance; } set { _enhance = value.ToList(); } }

        /// <summary>
        /// List virtual packages provided by the package being defined.
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public IEnumerable<IpkPackageName> Provides { get { return _provides; } set { _provides = value.ToList(); } }

        /// <summary>
        /// This package will not be installed at the same time as the packages listed.
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public IEnumerable<IpkPackageName> Conflicts { get { return _conflicts; } set { _conflicts = value.ToList(); } }

        /// <summary>
        /// This field declares that this version of the package (or all versions if the field is unversioned) causes the package(s) listed to exhibit serious bugs, and that any other version of the package(s) should be considered a substitute (except for version that also have declared that they break the same packages).
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public IEnumerable<IpkPackageName> Breaks { get { return _breaks; } set { _breaks = value.ToList(); } }

        /// <summary>
        /// List packages that this package will overwrite one or more of the files of. Used with Conflict to force removal of other packages.
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public IEnumerable<IpkPackageName> Replaces { get { return _replaces; } set { _replaces = value.ToList(); } }

        /// <summary>
        /// User-defined fields that will be added.
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public IEnumerable<IpkUserDefinedField> UserDefinedFields { get { return _userDefinedFields.Values; } }

        /// <summary>
        /// Sets a user-defined field and value.
        /// </summary>
        /// <param name="updatedField">User-defined field to set.</param>
        public void SetUserDefinedField(IpkUserDefinedField updatedField)
        {
            // A field with an existing name replaces the earlier one rather than adding a second.
            _userDefinedFields[updatedField.Name] = updatedField;
        }

        /// <summary>
        /// Boolean flag to specify whether a package is Essential.
        /// </summary>
        /// <remarks>
        ///   optional.
        /// </remarks>
        public bool Essential { get; set; }

        /// <summary>
        /// Checks member equality of two <see cref="IpkPackageControlFileDescription"/> instances.
        /// </summary>
        /// <param name="other">The <see cref="IpkPackageControlFileDescription"/> to check against.</param>
        /// <returns>True if objects contain equal members, false otherwise.</returns>
        public bool Equals(IIpkPackageControlFileDescription other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }

            // Compares every field from GetOrderedFields using the value's own Equals. A field
            // whose value is null on this instance throws NullReferenceException.
            return IpkPackageControlFileFieldInfo.GetOrderedFields(this).All(field => field.GetValue(this).Equals(field.GetValue(other)));
        }

        /// <summary>
        /// Computes the hash code for an <see cref="IpkPackageControlFileDescription"/> instance.
        /// </summary>
        /// <returns>Hash code for <see cref="IpkPackageControlFileDescription"/> instance.</returns>
        public override int GetHashCode()
        {
            // Hashes only the package name and version text, so descriptions that differ in other
            // fields share a hash and are told apart by Equals.
            return Package.GetHashCode() ^ Version.ToString().GetHashCode();
        }

        /// <summary>
        /// Checks member equality of two <see cref="IpkPackageControlFileDescription"/> instances.
        /// </summary>
        /// <param name="left">First <see cref="IpkPackageControlFileDescription"/> instance to compare.</param>
        /// <param name="right">Second <see cref="IpkPackageControlFileDescription"/> instance to compare.</param>
        /// <returns>True if left and right are equal, false otherwise.</returns>
        public static bool operator ==(PackageControlFileDescription left, IIpkPackageControlFileDescription right)
        {
            // Two nulls, or the same instance, are equal.
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            // A null left with a non-null right is unequal. A null right is handled inside Equals.
            if (ReferenceEquals(left, null))
            {
                return false;
            } 

            return left.Equals(right);
        }

        /// <summary>
        /// Checks non-equality of two <see cref="IpkPackageControlFileDescription"/> instances.
        /// </summary>
        /// <param name="left">First <see cref="IpkPackageControlFileDescription"/> instance to compare.</param>
        /// <param name="right">Second <see cref="IpkPackageControlFileDescription"/> instance to compare.</param>
        /// <returns>True if left and right are not equal, false otherwise.</returns>
        public static bool operator !=(PackageControlFileDescription left, IIpkPackageControlFileDescription right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Checks equality to an object.
        /// </summary>
        /// <param name="obj">Object to check against.</param>
        /// <returns>True if equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Any object that does not implement the interface is unequal.
            return obj is IIpkPackageControlFileDescription && Equals((IIpkPackageControlFileDescription)obj);
        }
    }
}
