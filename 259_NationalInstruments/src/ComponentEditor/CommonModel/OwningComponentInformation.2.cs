using System;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.ComponentEditor.CommonModel
{
    /// <summary>
    /// Tracks information about the owning Component.
    /// </summary>
    [Serializable]
    public struct OwningComponentInformation : IEquatable<OwningComponentInformation>
    {
        /// <summary>
        /// OwningComponentInformation constructor
        /// </summary>
        /// <param name="isSourceIncludeLibrary">Whether the owning Component is a source include library.</param>
        /// <param name="componentName">The name of the owning Component.</param>
        /// <param name="componentBuildSpec">The build spec corresponding to the owning Component's current configuration.</param>
        public OwningComponentInformation(bool isSourceIncludeLibrary, ExtendedQualifiedName componentName, BuildSpec componentBuildSpec)
            : this(isSourceIncludeLibrary, new SpecAndQName(componentBuildSpec, componentName))
        {
        }

        /// <summary>
        /// OwningComponentInformation constructor
        /// </summary>
        /// <param name="isSourceIncludeLibrary">Whether the owning Component is a source include library.</param>
        /// <param name="componentSpecAndQName">The build spec and QName of the owning component.</param>
        public OwningComponentInformation(bool isSourceIncludeLibrary, SpecAndQName componentSpecAndQName)
            : this()
        {
            // Chaining to this() zeroes every field first, which lets the struct constructor
            // assign its auto-properties.
            IsSourceIncludeLibrary = isSourceIncludeLibrary;
            ComponentSpecAndQName = componentSpecAndQName;
            // Every constructed instance counts as the in-edit Component and as valid. Only
            // ReferencedComponent and Invalid have IsInEditComponent false.
            IsInEditComponent = true;
            Valid = true;
        }

        /// <summary>
        /// Adds the temporary and permanent build output folder paths as co-compilation input symbols to the OwningComponentInformation build spec.
        /// </summary>
        public void AddPathSymbolsToComponentSpecAndQName(string temporaryBuildOutputFolderPath, string permanentBuildOutputFolderPath)
        {
            // This is a mutating method on a struct. Called on a copy, such as a value read from a
            // property or a readonly field, it updates only the copy.
            ComponentSpecAndQName = ComponentBuildSpecHelpers.AddDiskPathSymbols(ComponentSpecAndQName, temporaryBuildOutputFolderPath, permanentBuildOutputFolderPath);
        }
        
        /// <summary>
        /// Indicates whether the owning Component is a source include library.
        /// </summary>
        public bool IsSourceIncludeLibrary { get; }

        /// <summary>
        /// Indicates whether this owning Component represents the Component currently being edited.
        /// More specifically, whether we're compiling against the in-core representation of the owning
        /// Component or its on-disk representation.
        /// </summary>
        public bool IsInEditComponent { get; }

        /// <summary>
        /// Whether owning Component information is valid.
        /// </summary>
        public bool Valid { get; private set; }

        /// <summary>
        /// The SpecAndQName of the owning Component.
        /// </summary>
        public SpecAndQName ComponentSpecAndQName { get; private set; }

        /// <summary>
        /// Represents a referenced Component.
        /// </summary>
        public static readonly OwningComponentInformation ReferencedComponent = new OwningComponentInformation { Valid = true, };

        /// <summary>
        /// An invalid owning Component.
        /// </summary>
        public static readonly OwningComponentInformation Invalid = default(OwningComponentInformation);

        #region Equality
        /// <summary>
        /// Tests for object equality
        /// </summary>
        public bool Equals(OwningComponentInformation other)
        {
            // ReferencedComponent and Invalid differ only in Valid, so this comparison is what
            // tells them apart. Any default-initialized value equals Invalid. The static
            // object.Equals tolerates null on either side.
            return IsSourceIncludeLibrary == other.IsSourceIncludeLibrary &&
                   Equals(ComponentSpecAndQName, other.ComponentSpecAndQName) &&
                   IsInEditComponent == other.IsInEditComponent &&
                   Valid == other.Valid;
        }

        /// <summary>
        /// Enforces type checking for <see cref="Equals(NationalInstruments.ComponentEditor.CommonModel.OwningComponentInformation)"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>True if objects are equivalent, otherwise false</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (!(obj is OwningComponentInformation)) return false;
            return Equals((OwningComponentInformation)obj);
        }

        /// <summary>
        /// Compare <see cref="OwningComponentInformation"/> object for equality
        /// </summary>
        /// <param name="left">Left comparison value</param>
        /// <param name="right">Right comparison value</param>
        /// <returns>True if objects are equal</returns>
        public static bool operator ==(OwningComponentInformation left, OwningComponentInformation right)
        {
            // This resolves to the static object.Equals, which boxes both values and dispatches
            // through Equals(object) to Equals(OwningComponentInformation).
            return Equals(left, right);
        }

        /// <summary>
        /// Compare <see cref="OwningComponentInformation"/> object for inequality
        /// </summary>
        /// <param name="left">Left comparison value</param>
        /// <param name="right">Right comparison value</param>
        /// <returns>True if objects are not equal</returns>
        public static bool operator !=(OwningComponentInformation left, OwningComponentInformation right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Hash code value
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // The hash uses the same four members as Equals, so equal values hash alike. Keep
                // the two in step when adding a member.
                var hash = IsSourceIncludeLibrary.GetHashCode();
                hash = HashCodeHelper.CombineHashCodes(hash, ComponentSpecAndQName?.GetHashCode() ?? 0);
                hash = HashCodeHelper.CombineHashCodes(hash, IsInEditComponent.GetHashCode());
                hash = HashCodeHelper.CombineHashCodes(hash, Valid.GetHashCode());
                return hash;
            }
        }

        #endregion
    }
}
