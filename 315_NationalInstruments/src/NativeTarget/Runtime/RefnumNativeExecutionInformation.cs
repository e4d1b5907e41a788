using NationalInstruments.DataValues;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// A structure containing typing information about a Refnum
    /// </summary>
    public struct RefnumNativeExecutionInformation
    {
        /// <summary>
        /// Form a description of a simple Refnum (not generic or tag), such as File Refnum, etc...
        /// </summary>
        /// <param name="refnumKind">The kind of simple refnum.</param>
        public static RefnumNativeExecutionInformation FormRefnumInfoForRefnum(RefnumKind refnumKind)
        {
            // Setters are private, so these factories are the only way to fill a description. Each
            // one sets every field explicitly; a default struct has every field at its default.
            var refInfo = new RefnumNativeExecutionInformation();
            refInfo.RefnumKind = refnumKind;
            refInfo.TagType = default(TagType);
            refInfo.TypeName = null;
            refInfo.ClassName = null;
            refInfo.ClassId = ExecutionReferenceNativeClassId.None;

            return refInfo;
        }

        /// <summary>
        /// Form a description of a simple Refnum with Additional String to Serialize
        /// </summary>
        /// <param name="refnumKind">The kind of simple refnum.</param>
        /// <param name="additionalStringToSerialize">Additional string to serialize</param>
        public static RefnumNativeExecutionInformation FormRefnumInfoForRefnumWithAdditionalStringToSerialize(
            RefnumKind refnumKind,
            string additionalStringToSerialize)
        {
            var refInfo = new RefnumNativeExecutionInformation();
            refInfo.RefnumKind = refnumKind;
            refInfo.TagType = default(TagType);
            refInfo.TypeName = null;
            refInfo.ClassName = null;
            refInfo.ClassId = ExecutionReferenceNativeClassId.None;
            // Only this factory sets AdditionalStringToSerialize. == ignores it, so two refnums
            // that differ only here compare equal.
            refInfo.AdditionalStringToSerialize = additionalStringToSerialize;

            return refInfo;
        }

        /// <summary>
        /// Form information about execution reference for a particular native class.
        /// </summary>
        /// <param name="classId">ExecutionReferenceNativeClassId of the execution reference</param>
        public static RefnumNativeExecutionInformation FormRefnumInfoForExecutionReference(
            ExecutionReferenceNativeClassId classId)
        {
            var refInfo = new RefnumNativeExecutionInformation();
            // Execution references always use LVObjRefnum, so only ClassId tells them apart.
            // Because == does not compare ClassId, two such descriptions compare equal.
            refInfo.RefnumKind = RefnumKind.LVObjRefnum;
            refInfo.TagType = default(TagType);
            refInfo.TypeName = null;
            refInfo.ClassName = null;
            refInfo.ClassId = classId;
            return refInfo;
        }

        /// <summary>
        /// Form a description of a simple Refnum (not generic or tag), such as File Refnum, etc...
        /// </summary>
        /// <param name="refnumKind">The kind of simple refnum.</param>
        /// <param name="typeName">The Semantic of the typed refnum</param>
        /// <param name="className">The name of the class this refnum is for.</param>
        public static RefnumNativeExecutionInformation FormRefnumInfoForRefnum(
            RefnumKind refnumKind,
            string typeName,
            string className)
        {
            // With null typeName and className this gives the same value as the one-argument
            // overload.
            var refInfo = new RefnumNativeExecutionInformation();
            refInfo.RefnumKind = refnumKind;
            refInfo.TagType = default(TagType);
            refInfo.TypeName = typeName;
            refInfo.ClassName = className;
            refInfo.ClassId = ExecutionReferenceNativeClassId.None;

            return refInfo;
        }

        /// <summary>
        /// Form a description of a tag.
        /// </summary>
        /// <param name="tagType">The type of the tag.</param>
        public static RefnumNativeExecutionInformation FormRefnumInfoForTag(TagType tagType)
        {
            var refInfo = new RefnumNativeExecutionInformation();
            // Of these factories, only this one uses Unused1Refnum; TagType carries the actual tag
            // kind.
            refInfo.RefnumKind = RefnumKind.Unused1Refnum; // This value is never used and serialized, but us to indicate this is a tag...
            refInfo.TagType = tagType;
            refInfo.TypeName = null;
            refInfo.ClassName = null;
            refInfo.ClassId = ExecutionReferenceNativeClassId.None;

            return refInfo;
        }

        /// <summary>
        /// Form a description of a Generic Class Refnum.
        /// </summary>
        /// <param name="typeName">The Semantic of the typed refnum</param>
        /// <param name="className">The name of the class this refnum is for.</param>
        public static RefnumNativeExecutionInformation FormRefnumInfoForGenericClassRefnum(
            string typeName,
            string className)
        {
            var refInfo = new RefnumNativeExecutionInformation();
            // Class refnums use GenClassRefnum, and tag refnums use GenClassTagRefnum. The kind
            // alone keeps the two apart under ==.
            refInfo.RefnumKind = RefnumKind.GenClassRefnum;
            refInfo.TagType = default(TagType);
            refInfo.TypeName = typeName;
            refInfo.ClassName = className;
            refInfo.ClassId = ExecutionReferenceNativeClassId.None;

            return refInfo;
        }

        /// <summary>
        /// Form description of a Generic Class Tag Refnum
        /// </summary>
        /// <param name="typeName">The Semantic of the typed refnum</param>
        /// <param name="className">The name of the class this refnum is for.</param>
        public static RefnumNativeExecutionInformation FormRefnumInfoForTagRefnum(string typeName, string className)
        {
            var refInfo = new RefnumNativeExecutionInformation();
            refInfo.RefnumKind = RefnumKind.GenClassTagRefnum;
            refInfo.TagType = default(TagType);
            refInfo.TypeName = typeName;
            refInfo.ClassName = className;
            refInfo.ClassId = ExecutionReferenceNativeClassId.None;

            return refInfo;
        }

        /// <summary>
        /// Describes a Generic Class Tag
        /// </summary>
        /// <param name="className">Name of the class.</param>
        public static RefnumNativeExecutionInformation FormRefnumInfoForGenericClassTag(string className)
        {
            var refInfo = new RefnumNativeExecutionInformation();
            // Generic class tags use GenericRefnum with TagType.GenClassTag, not the Unused1Refnum
            // that FormRefnumInfoForTag uses.
            refInfo.RefnumKind = RefnumKind.GenericRefnum;
            refInfo.TagType = TagType.kGenClassTagType;
            refInfo.TypeName = null;
            refInfo.ClassName = className;
            refInfo.ClassId = ExecutionReferenceNativeClassId.None;

            return refInfo;
        }

        /// <summary>
        /// Describes a Generic Class Tag
        /// </summary>
        /// <param name="typeName">The Semantic of the typed tag</param>
        /// <param name="className">Name of the class.</param>
        public static RefnumNativeExecutionInformation FormRefnumInfoForGenericClassTag(
            string typeName,
            string className)
        {
            var refInfo = new RefnumNativeExecutionInformation();
            refInfo.RefnumKind = RefnumKind.GenericRefnum;
            refInfo.TagType = TagType.kGenClassTagType;
            // Unlike the one-argument overload, this sets TypeName. The two results compare equal
            // only when typeName is null.
            refInfo.TypeName = typeName;
            refInfo.ClassName = className;
            refInfo.ClassId = ExecutionReferenceNativeClassId.None;

            return refInfo;
        }

        /// <summary>
        /// Form a description of a Generic Class Refnum.
        /// </summary>
        /// <param name="typeName">The Semantic of the typed refnum</param>
        /// <param name="className">The name of the class this refnum is for.</param>
        public static RefnumNativeExecutionInformation FormRefnumInfoForUserDefinedRefnum(
            string typeName,
            string className)
        {
            // User-defined refnums have no kind of their own. They are stored as generic class
            // refnums and compare equal to one built with the same names.
            return FormRefnumInfoForGenericClassRefnum(typeName, className);
        }

        /// <summary>
        /// Form description of a Generic Class Tag Refnum
        /// </summary>
        /// <param name="typeName">The Semantic of the typed refnum</param>
        /// <param name="className">The name of the class this refnum is for.</param>
        public static RefnumNativeExecutionInformation FormRefnumInfoForUserDefinedTagRefnum(
            string typeName,
            string className)
        {
            // Stored as a generic class tag refnum, equal to FormRefnumInfoForTagRefnum with the
            // same names.
            return FormRefnumInfoForTagRefnum(typeName, className);
        }

        /// <summary>
        /// The kind of refnum this is.
        /// </summary>
#pragma warning disable SA1615 // Field Type must be documented
        public RefnumKind RefnumKind { get; private set; }
#pragma warning restore SA1615 // Field Type must be documented

        /// <summary>
        /// Tag type of this refnum
        /// </summary>
#pragma warning disable SA1615 // Field Type must be documented
        public TagType TagType { get; private set; }
#pragma warning restore SA1615 // Field Type must be documented

        /// <summary>
        /// The typename of this refnum 
        /// This is used when the refnum is tag, user-defined refnum, or generic class, to describe the lvsemantic 
        /// type of this info.
        /// This is null otherwise
        /// </summary>
#pragma warning disable SA1615 // Field Type must be documented
        public string TypeName { get; private set; }
#pragma warning restore SA1615 // Field Type must be documented

        /// <summary>
        /// This is used with user defined refnum templates to store the class they implement.
        /// This is null otherwise.
        /// </summary>
#pragma warning disable SA1615 // Field Type must be documented
        public string ClassName { get; private set; }
#pragma warning restore SA1615 // Field Type must be documented

        /// <summary>
        /// This is used with native vis generated for particular class to store the class this VI implements.
        /// </summary>
        public ExecutionReferenceNativeClassId ClassId { get; private set; }

        /// <summary>
        /// This is used to store the additional string that gets serialized with Refnum.
        /// This currently happens with MTA Classes to store the method name that is refnum
        /// is exposed out of.
        /// This is null otherwise.
        /// </summary>
        public string AdditionalStringToSerialize { get; private set; }

        /// <summary>
        /// Overrides object.Equals().
        /// </summary>
        /// <param name="obj">Another object to compare to</param>
        /// <returns>Whether or not obj has the same value as this</returns>
        public override bool Equals(object obj)
        {
            // Null and other types return false. A boxed value is unboxed and then compared with
            // ==.
            return obj is RefnumNativeExecutionInformation && this == (RefnumNativeExecutionInformation)obj;
        }

        /// <summary>
        /// Gets the hash code for a RefnumNativeExecutionInformation structure
        /// </summary>
        /// <returns>A hash code, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Uses only fields that == compares, so values equal under == get the same hash.
            return RefnumKind.GetHashCode() ^ this.TagType.GetHashCode()
                   ^ (this.TypeName?.GetHashCode() ?? 0) & (this.ClassName?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Returns true if this and other describe identical refnums.
        /// </summary>
        public static bool operator ==(RefnumNativeExecutionInformation @this, RefnumNativeExecutionInformation other)
        {
            // Compares kind, tag type, type name and class name, with strings compared ordinally
            // by value. ClassId and AdditionalStringToSerialize take no part.
            return @this.RefnumKind == other.RefnumKind && @this.TagType == other.TagType
                                                        && @this.TypeName == other.TypeName
                                                        && @this.ClassName == other.ClassName;
        }

        /// <summary>
        /// Returns false if this and other describe identical refnums.
        /// </summary>
        public static bool operator !=(RefnumNativeExecutionInformation @this, RefnumNativeExecutionInformation other)
        {
            return !(@this == other);
        }
    }
}
