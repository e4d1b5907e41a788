using NationalInstruments.Conversion.Classic.Types;
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.Conversion.SourceMapping;

namespace NationalInstruments.Conversion.Classic.FileTypes.VI
{
    /// <summary>
    /// Describes a mapping from a classic type to its next-gen counterpart.
    /// This takes into account type, class, and parent class
    /// </summary>
    [Obsolete("TypeMapping is obsolete. Use MappingSources instead.", true)]
    [System.Diagnostics.DebuggerDisplay("{OldObjectType}({OldTagTypeCode}) {OldType}:{OldClass} -> {NewObjectType} {NewNamespace}:{NewClass}")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class TypeMapping
    {
        /// <summary>
        /// Gets a collection of mappings from classic properties inside this type mapping to their next-gen counterparts.
        /// </summary>
        public IEnumerable<PropertyMapping> PropertyMappings { get; private set; }

        /// <summary>
        /// Gets the old "Type" string to match against.
        /// </summary>
        public string OldType { get; private set; }

        /// <summary>
        /// Gets the old "Class" string to match against.
        /// </summary>
        public string OldClass { get; private set; }

        /// <summary>
        /// Gets the old parent class to match against.
        /// </summary>
        public string OldParentClass { get; private set; }

        /// <summary>
        /// Gets the old classic object type to match against.
        /// </summary>
        public ObjectType OldObjectType { get; private set; }

        /// <summary>
        /// Gets the old underlying tag type code to match against.
        /// </summary>
        public TagTypeCode OldTagTypeCode { get; private set; }

        /// <summary>
        /// Gets the old instance index within the classic Instances Property to match against.  Only valid if not <c>null</c>
        /// </summary>
        public int? OldInstanceProperty { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the new object is a static class (i.e. all methods and properties are static)
        /// </summary>
        public bool StaticClass { get; private set; }

        /// <summary>
        /// Gets the new declared namespace for the class.
        /// </summary>
        public string NewNamespace { get; private set; }

        /// <summary>
        /// Gets the new declared class name for the class.  Use "array" to update an array to the new system.
        /// </summary>
        public string NewClass { get; private set; }

        /// <summary>
        /// Gets the new object type for the type.
        /// </summary>
        public ObjectType NewObjectType { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeMapping"/> class.
        /// </summary>
        /// <param name="oldType">The old "Type" string to match against.</param>
        /// <param name="oldClass">The old "Class" string to match against.</param>
        /// <param name="oldParentClass">The old parent class to match against.</param>
        /// <param name="oldObjectType">The old classic object type to match against.</param>
        /// <param name="oldTagTypeCode">The old underlying tag type code to match against.</param>
        /// <param name="oldInstanceProperty">The old instance index within the classic Instances Property to match against.  Only valid if not <c>null</c>.</param>
        /// <param name="staticClass">A value indicating whether the new object is a static class (i.e. all methods and properties are static).</param>
        /// <param name="newNamespace">The new declared namespace for the class.</param>
        /// <param name="newClass">The new declared class name for the class.  Use "array" to update an array to the new system.</param>
        /// <param name="newObjectType">The new object type for the type.</param>
        /// <param name="propertyMappings">Collection of mappings from classic properties inside this type mapping to their next-gen counterparts.</param>
        public TypeMapping(string oldType, string oldClass, string oldParentClass, ObjectType oldObjectType, TagTypeCode oldTagTypeCode, int? oldInstanceProperty, bool staticClass, string newNamespace, string newClass, ObjectType newObjectType, PropertyMapping[] propertyMappings)
        {
            // The property mappings array is kept as passed, so later changes by the caller are
            // visible here.
            this.OldType = oldType;
            this.OldClass = oldClass;
            this.OldParentClass = oldParentClass;
            this.OldObjectType = oldObjectType;
            this.OldTagTypeCode = oldTagTypeCode;
            this.OldInstanceProperty = oldInstanceProperty;
            this.StaticClass = staticClass;
            this.NewNamespace = newNamespace;
            this.NewClass = newClass;
            this.NewObjectType = newObjectType;
            // PropertyMappings is the array built by the parser, holding unfiltered mappings first
            // and filtered ones after them.
            this.PropertyMappings = propertyMappings;
        }
    }
}
