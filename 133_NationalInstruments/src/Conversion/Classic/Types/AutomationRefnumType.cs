using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// This class represents a GOOP object. A GOOP object has
    /// 1) GUID of the type library
    /// 2) GUID of the class within the type library
    /// 3) (optional) GUID of the interface
    /// 4) (optional) Version information for the class
    /// </summary>
    public class AutomationRefnumType : RefnumType, IQualifiedNameType
    {
        /// <summary>
        /// First segment of every qualified name built by TypeQualifiedName.
        /// </summary>
        private const string ActiveXRefnum = "ActiveXRefnum";
        private const string TypeLibraryPrefix = "TypeLibrary";
        private const string InterfacePrefix = "Interface";

        /// <summary>
        /// The guids of the type library, class and interface.
        /// </summary>
        public List<Guid> Guids => ((AutomationRefnumID)Identifier).Guids;

        /// <summary>
        /// The guid of the type library.
        /// </summary>
        public Guid TypeLibraryGuid => Guids.Count > 1 ? Guids[0] : Guid.Empty;

        /// <summary>
        /// The guid of the class.
        /// </summary>
        public Guid ClassGuid => Guids.Count == 3 ? Guids[1] : Guid.Empty;

        /// <summary>
        /// The guid of the interface.
        /// </summary>
        public Guid InterfaceGuid => Guids.Count > 1 ? Guids.Last() : Guid.Empty;

        /// <summary>
        /// If true, this AxRefnum type indicates a static GOOP class. Static GOOP
        /// interface AxRefnum types have IsStatic=false and the InterfaceGuid is expected to
        /// be empty.
        /// </summary>
        public bool IsStatic => ((AutomationRefnumID)Identifier).IsStatic;

        /// <summary>
        /// The AxRefnum major version specified in the typedef.
        /// </summary>
        public int MajorVersion => ((AutomationRefnumID)Identifier).MajorVersion;

        /// <summary>
        /// The AxRefnum minor version specified in the typedef.
        /// </summary>
        public int MinorVersion => ((AutomationRefnumID)Identifier).MinorVersion;

        /// <summary>
        /// True if this AutomationRefnumType has a valid InterfaceGuid.
        /// </summary>
        public bool RepresentsValidInterface => TypeLibraryGuid != Guid.Empty && InterfaceGuid != Guid.Empty;

        /// <summary>
        /// TypeNamespace of this type.
        /// </summary>
        public string TypeNamespace => TypeLibraryGuid.ToString();

        /// <summary>
        /// ClassName of this type.
        /// </summary>
        public string ClassName => ClassGuid.ToString();

        /// <summary>
        /// Resolve a typedef type name into a path. The path is used in searching the
        /// type map. This return value is only when searching the map of user defined
        /// typedefs. Return QualifiedName.Empty if the Ax Refnum doesn't contain enough
        /// information to generate a name.
        /// </summary>
        public QualifiedName TypeQualifiedName
        {
            get
            {
                if (RepresentsValidInterface)
                {
                    // Hyphens are removed from the GUID text, so a GUID printed as 8-4-4-4-12 hex
                    // groups becomes TypeLibrary followed by 32 hex digits.
                    string typelib = TypeLibraryPrefix + string.Join(string.Empty, TypeNamespace.Split(new []{"-"[0]}));
                    string iface = InterfacePrefix + string.Join(string.Empty, InterfaceGuid.ToString().Split(new []{"-"[0]}));

                    return new QualifiedName(new string[]
                    {
                        ActiveXRefnum,
                        typelib,
                        iface,
                    });
                }

                // Without a valid library and interface GUID no name can be formed; callers must
                // check for Empty.
                return QualifiedName.Empty;
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            visitor.VisitAutomationRefnumType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitAutomationRefnumType(this);
        }
    }
}
#pragma warning restore 618
