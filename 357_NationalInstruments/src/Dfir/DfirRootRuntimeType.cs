using System;
using System.Diagnostics;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Supported values for the type of the resultant DataAccessPointRel of a
    /// CCE function definition in an end node in the Dfir graph
    /// </summary>
    [DebuggerDisplay("DfirRootRuntimeType: {RuntimeType}")]
    public struct DfirRootRuntimeType : IEquatable<DfirRootRuntimeType>
    {
        /// <summary>
        /// Represents a runtime function
        /// </summary>
        public static readonly DfirRootRuntimeType FunctionType = new DfirRootRuntimeType("Function");

        /// <summary>
        /// Represents a runtime type which the block diagram depends on
        /// </summary>
        public static readonly DfirRootRuntimeType TypeType = new DfirRootRuntimeType("Type");

        /// <summary>
        /// Represents a runtime API function which will be invoked dynamically in the deployment
        /// </summary>
        public static readonly DfirRootRuntimeType DynamicApiType = new DfirRootRuntimeType("DynamicApi");

        /// <summary>
        /// Represents a type which is not directly compiled into executable code but instead
        /// substituted into its use sites.
        /// </summary>
        public static readonly DfirRootRuntimeType NonCompilingType = new DfirRootRuntimeType("NonCompilingType");

        /// <summary>
        /// Represents a runtime that merges together symbols from multiple LLVM modules.
        /// </summary>
        public static readonly DfirRootRuntimeType LibraryType = new DfirRootRuntimeType("Library");

        /// <summary>
        /// Represents a component that exports sorce code method dfirs that can use
        /// external symbols defined elsewhere.
        /// </summary>
        public static readonly DfirRootRuntimeType CLibraryComponentType = new DfirRootRuntimeType("CLibraryComponent");

        /// <summary>
        /// Represents a component made by build service, do not use from source view
        /// </summary>
        public static readonly DfirRootRuntimeType BuiltGComponentType = new DfirRootRuntimeType("BuiltGComponent");

        /// <summary>
        /// Represents a C function that will be visible in a C header that can be directly 
        /// use by code outside of the C++/CLI .dlls.  This will be put into an executable
        /// with a CFunction bith and a BuildC function both.
        /// </summary>
        public static readonly DfirRootRuntimeType CFunctionType = new DfirRootRuntimeType("CFunction");

        /// <summary>
        /// Represents a C function and library, this is a component which has a C function node and
        /// library node in it, used to deploy a C DLL.
        /// </summary>
        public static readonly DfirRootRuntimeType BuiltCDllComponentType = new DfirRootRuntimeType("BuiltCDllComponent");

        /// <summary>
        /// Represents an application component - this component is used to deploy an application consisting of
        /// the GDS and all the files required to load and run this application.
        /// </summary>
        public static readonly DfirRootRuntimeType ApplicationComponentType = new DfirRootRuntimeType("ApplicationComponent");

        /// <summary>
        /// Represents a CCE function definition that should be used by the application server
        /// to insert a license into the executable and package the runtime license activation
        /// library.
        /// </summary>
        public static readonly DfirRootRuntimeType LicenseDefinitionType = new DfirRootRuntimeType("LicenseDefinition");

        /// <summary>
        /// Represents a CCE function definition that should be squential-copied to the deployment directory and
        /// ViReferences resolving to this dfir will resolve to a dynamic.  
        /// </summary>
        public static readonly DfirRootRuntimeType ExternalFileType = new DfirRootRuntimeType("ExternalFile");

        /// <summary>
        /// The runtime type of a G library interface (a library of functions exported to other code).
        /// </summary>
        public static readonly DfirRootRuntimeType GllType = new DfirRootRuntimeType("Gll");

        /// <summary>
        /// The runtime type of a source library (the component editor's source library compile handler compiles it).
        /// </summary>
        public static readonly DfirRootRuntimeType SourceLibraryType = new DfirRootRuntimeType("SourceLibrary");

        /// <summary>
        /// Identity rests on this string alone; two instances built from equal strings compare
        /// equal and hash alike.
        /// </summary>
        private readonly string _runtimeType;

        /// <summary>
        /// Initializes a new instance of the <see cref="DfirRootRuntimeType"/> struct
        /// </summary>
        /// <param name="runtimeType">A string representing a runtime type that Dfir recognizes</param>
        public DfirRootRuntimeType(string runtimeType)
        {
            _runtimeType = runtimeType;
        }

        /// <summary>
        /// Gets the string representation of a runtime type that Dfir recognizes
        /// </summary>
        public string RuntimeType
        {
            get { return _runtimeType; }
        }

        /// <summary>
        /// Determines whether the specified <see cref="DfirRootRuntimeType"/> is
        /// equal to this instance.
        /// </summary>
        /// <param name="other">The specified <see cref="DfirRootRuntimeType"/></param>
        /// <returns><c>true</c> if the specified <see cref="DfirRootRuntimeType"/> is equal
        /// to this instance; <c>false</c> otherwise</returns>
        public bool Equals(DfirRootRuntimeType other)
        {
            // Ordinal string comparison, so names that differ only in case are different runtime
            // types.
            return string.Equals(_runtimeType, other._runtimeType);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is a <see cref="DfirRootRuntimeType"/>
        /// and is equal to this instance.
        /// </summary>
        /// <param name="obj">The specified <see cref="object"/></param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is a <see cref="DfirRootRuntimeType"/>
        /// and is equal to this instance; <c>false</c> otherwise</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // A boxed instance of another type, including a plain string with the same text, never
            // compares equal.
            return obj is DfirRootRuntimeType && Equals((DfirRootRuntimeType)obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // A default-constructed struct holds a null string; it hashes to 0 and equals only
            // other null-string instances.
            return _runtimeType?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// Determines whether both instances are equal.
        /// </summary>
        /// <param name="left">The first instance</param>
        /// <param name="right">The second instance</param>
        /// <returns><c>true</c> if all members are equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(DfirRootRuntimeType left, DfirRootRuntimeType right)
        {
            // Both operators go through Equals, so default instances compare equal to each other
            // but not to any named type.
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether any members are not equal.
        /// </summary>
        /// <param name="left">The first instance</param>
        /// <param name="right">The second instance</param>
        /// <returns><c>false</c> if all members are equal; otherwise, <c>true</c>.</returns>
        public static bool operator !=(DfirRootRuntimeType left, DfirRootRuntimeType right)
        {
            return !left.Equals(right);
        }
    }
}
