using System;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.ComponentEditor.Resources;

namespace NationalInstruments.ComponentEditor.CommonModel
{
    /// <summary>
    /// Contains all the information that is needed to define a component that might own a subdiagram.
    /// </summary>
    [Serializable]
    public struct OwningComponentInformation : IEquatable<OwningComponentInformation>
    {
        #region Constructors
        /// <summary>
        /// Creates a new instance of the <see cref="OwningComponentInformation"/> struct
        /// </summary>
        /// <param name="isSourceIncludeLibrary">Whether or not the source include library should be used.</param>
        /// <param name="componentCompileSpecification">The compile specification (qualified name and build spec) of the built owning component.</param>
        /// <param name="typeOfComponent">What type of component this is.</param>
        public OwningComponentInformation(
            bool isSourceIncludeLibrary,
            CompileSpecification componentCompileSpecification,
            TypeOfComponent typeOfComponent)
        {
            // A struct constructor must assign every auto-property before it returns; all three
            // are set here.
            IsSourceIncludeLibrary = isSourceIncludeLibrary;
            ComponentCompileSpecification = componentCompileSpecification;
            // ComponentType alone has a private setter so the RepositoryManager field can set it
            // in an object initializer. The other two properties keep their defaults there.
            ComponentType = typeOfComponent;
        }
        #endregion

        /// <summary>
        /// Given the disk path symbols of a build spec as the temporary build output folder path and the permanent build output folder path,
        /// and the build hierarchy signature, returns the owning component with them added to the component build spec.
        /// </summary>
        /// <param name="temporaryBuildOutputFolderPath">The temporary build output folder path that this component is built to.</param>
        /// <param name="permanentBuildOutputFolderPath">The permanent build output folder path that this component is built to.</param>
        /// <param name="buildSignature">The signature of the build hierarchy the component is built in.</param>
        /// <returns>The new owning component with the added disk path symbols to the component build spec.</returns>
        public OwningComponentInformation AddBuildSymbolsToComponentCompileSpecification(
            string temporaryBuildOutputFolderPath,
            string permanentBuildOutputFolderPath,
            string buildSignature)
        {
            // Returns a new value whose build spec carries the disk path symbols; this instance is
            // unchanged and the other two fields are copied.
            var specWithPathSymbols = ComponentCompileSpecification
                .AddDiskPathSymbols(temporaryBuildOutputFolderPath, permanentBuildOutputFolderPath)
                .AddBuildHierarchySignatureSymbol(buildSignature);
            return new OwningComponentInformation(IsSourceIncludeLibrary, specWithPathSymbols, ComponentType);
        }

        /// <summary>
        /// Whether or not the source include library should be used.
        /// </summary>
        public bool IsSourceIncludeLibrary { get; }

        /// <summary>
        /// What type of component this is.
        /// </summary>
        public TypeOfComponent ComponentType { get; private set; }

        /// <summary>
        /// The build spec and qualified name for the built owning component.
        /// </summary>
        public CompileSpecification ComponentCompileSpecification { get; }

        /// <summary>
        /// Used to define the type of component that owns this structure.
        /// </summary>
        public enum TypeOfComponent
        {
            #region Values
            /// <summary>
            /// Represents something that hasn't been set yet or is invalid.
            /// </summary>
            Invalid,
            /// <summary>
            /// Used to define a <see cref="ComponentDebugRecord"/> component that is in edit and is not a component link.
            /// </summary>
            InEdit,
            /// <summary>
            /// Used to define a <see cref="ComponentDebugRecord"/> component that is a link to either a static or a dynamic library.
            /// </summary>
            ByReference,
            /// <summary>
            /// Used to define the component that is a repository manager or something of that nature.
            /// </summary>
            RepositoryManager
            #endregion
        }
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="OwningComponentInformation"/> is equal to the current <see cref="OwningComponentInformation"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="other">The <see cref="OwningComponentInformation"/> to compare with the current <see cref="OwningComponentInformation"/>.</param>
        public bool Equals(OwningComponentInformation other)
        {
            // The compile specification is compared through static object.Equals, which is true when
            // both are null and otherwise calls the first one's Equals. Invalid is
            // default(OwningComponentInformation): false, no compile specification and
            // TypeOfComponent.Invalid, the first enum member.
            return IsSourceIncludeLibrary == other.IsSourceIncludeLibrary &&
                    Equals(ComponentCompileSpecification, other.ComponentCompileSpecification) &&
                        ComponentType == other.ComponentType;
        }

        /// <summary>
        /// Determines whether the specified <see cref="OwningComponentInformation"/> is equal to the current <see cref="OwningComponentInformation"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object.</param>
        public override bool Equals(object obj)
        {
            // A null object, or one of another type, is never equal.
            if (obj == null)
            {
                return false;
            }

            return obj is OwningComponentInformation && Equals((OwningComponentInformation)obj);
        }

        /// <summary>
        /// Compares two <see cref="OwningComponentInformation"/> objects to one another using the <see cref="OwningComponentInformation.Equals">Equals</see> method.
        /// </summary>
        /// <returns>
        /// true if the two object are equal, false otherwise.
        /// </returns>
        /// <param name="left">The <see cref="OwningComponentInformation"/> on the left side of the equal sign.</param>
        /// <param name="right">The <see cref="OwningComponentInformation"/> on the right side of the equal sign.</param>
        public static bool operator ==(OwningComponentInformation left, OwningComponentInformation right)
        {
            // Inside the struct a two-argument Equals resolves to static object.Equals. Both sides
            // are boxed, and the call ends in Equals(OwningComponentInformation) through the
            // override above.
            return Equals(left, right);
        }

        /// <summary>
        /// Compares two <see cref="OwningComponentInformation"/> objects to find which is not equal to one another using the <see cref="OwningComponentInformation.Equals">Equals</see> method.
        /// </summary>
        /// <returns>
        /// true if the two object are not equal, false otherwise.
        /// </returns>
        /// <param name="left">The <see cref="OwningComponentInformation"/> on the left side of the not equals sign.</param>
        /// <param name="right">The <see cref="OwningComponentInformation"/> on the right side of the not equals sign.</param>
        public static bool operator !=(OwningComponentInformation left, OwningComponentInformation right)
        {
            // Same route as operator ==, negated.
            return !Equals(left, right);
        }

        /// <summary>
        /// Serves as a hash function for a particular object, and is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // Hashes the same three fields that Equals compares, so equal values give equal hash
            // codes.
            return HashCodeHelper.CombineHashCodes(IsSourceIncludeLibrary.GetHashCode(),
                                                    ComponentCompileSpecification?.GetHashCode() ?? 0,
                                                    ComponentType.GetHashCode());
        }
        #endregion
        #region Statics

        /// <summary>
        /// Provides an instance of the <see cref="OwningComponentInformation"/> structure that is for a repository manager.
        /// </summary>
        public static readonly OwningComponentInformation RepositoryManager = new OwningComponentInformation()
        { ComponentType = TypeOfComponent.RepositoryManager };

        /// <summary>
        /// Provides an "invalid" instance of the <see cref="OwningComponentInformation"/> structure.
        /// </summary>
        public static readonly OwningComponentInformation Invalid = new OwningComponentInformation();

        /// <summary>
        /// Provides an instance of the <see cref="OwningComponentInformation"/> structure that is for a component used by reference.
        /// </summary>
        public static readonly OwningComponentInformation ReferencedComponent = new OwningComponentInformation()
        { ComponentType = TypeOfComponent.ByReference };
        #endregion
    }
}
