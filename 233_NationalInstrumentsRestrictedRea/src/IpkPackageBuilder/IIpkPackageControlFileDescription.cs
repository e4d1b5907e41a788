/*
 * Read-only view of the fields in an IPK package control file. It covers the name, version,
 * architectures, maintainer, description, priority, homepage, essential flag, and the relation
 * lists to other packages. Extra fields are exposed through UserDefinedFields.
 */
using System.Collections.Generic;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    public interface IIpkPackageControlFileDescription
    {
        IpkPackageName Package { get; }

        IpkPackageVersion Version { get; }

        IEnumerable<string> Architecture { get; }

        MaintainerIdentifier Maintainer { get; }

        string Description { get; }

        string Section { get; }

        IpkPackagePriority Priority { get; }

        string Source { get; }

        string Homepage { get; }

        /// <summary>
        /// Only Depends uses IpkPackageDependency entries; the other relation lists hold plain
        /// package names.
        /// </summary>
        IEnumerable<IpkPackageDependency> Depends { get; }

        IEnumerable<IpkPackageName> Recommends { get; }

        IEnumerable<IpkPackageName> Suggests { get; }

        IEnumerable<IpkPackageName> Enhances { get; }

        IEnumerable<IpkPackageName> Provides { get; }

        IEnumerable<IpkPackageName> Conflicts { get; }

        IEnumerable<IpkPackageName> Breaks { get; }

        IEnumerable<IpkPackageName> Replaces { get; }

        bool Essential { get; }

        IEnumerable<IpkUserDefinedField> UserDefinedFields { get; }
    }
}
