/*
 * Holds the identity of one ActiveX class: its name, its type library's name, version and GUID,
 * and its interface and coclass GUIDs, plus the interfaces it implements. Equality and hashing
 * compare every field except ImplementedInterfaces, so two values that differ only in that list
 * are equal and hash alike.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget
{
    internal struct ActiveXOmidInfo
    {
        public string ClassName { get; set; }

        public string LibraryName { get; set; }

        public Guid TypeLibraryGuid { get; set; }

        public int MajorVersion { get; set; }

        public int MinorVersion { get; set; }

        public Guid InterfaceGuid { get; set; }

        public Guid CoClassGuid { get; set; }

        public IEnumerable<Guid> ImplementedInterfaces { get; set; }
        #region Equality

        public override bool Equals(object obj) => obj is ActiveXOmidInfo other && Equals(other);
   
        /// <summary>
        /// The static string.Equals is used so that a null ClassName or LibraryName compares equal
        /// to another null instead of throwing.
        /// </summary>
        public bool Equals(ActiveXOmidInfo other) =>
            string.Equals(ClassName, other.ClassName) &&
            string.Equals(LibraryName, other.LibraryName) &&
            TypeLibraryGuid.Equals(other.TypeLibraryGuid) &&
            MajorVersion == other.MajorVersion &&
            MinorVersion == other.MinorVersion &&
            InterfaceGuid.Equals(other.InterfaceGuid) &&
            CoClassGuid.Equals(other.CoClassGuid);

        public static bool operator ==(ActiveXOmidInfo first, ActiveXOmidInfo second) =>  first.Equals(second);

        public static bool operator !=(ActiveXOmidInfo first, ActiveXOmidInfo second) => !(first == second);


        /// <summary>
        /// Folds the same seven fields that Equals compares into one hash, counting a null string
        /// as 0, so equal values always produce equal hash codes.
        /// </summary>
        public override int GetHashCode() =>  HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(ClassName != null ? ClassName.GetHashCode() : 0, LibraryName != null ? LibraryName.GetHashCode() : 0), TypeLibraryGuid.GetHashCode()), MajorVersion), MinorVersion), InterfaceGuid.GetHashCode()),
            CoClassGuid.GetHashCode());

        #endregion
    }
}
