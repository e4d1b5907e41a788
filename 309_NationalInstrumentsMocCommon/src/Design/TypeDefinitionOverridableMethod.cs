using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Describes an overridable method for listing all the available methods for a particular parent.
    /// </summary>
    public class TypeDefinitionOverridableMethod
    {
        private readonly string _localizedTitle;

        /// <summary>
        /// Constructor for overridable method.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="propertyName"></param>
        /// <param name="localizedTitle"></param>
        /// <param name="group"></param>
        public TypeDefinitionOverridableMethod(QualifiedName name, string propertyName, string localizedTitle, TypeDefinitionOverridableMethodGroup group)
        {
            Name = name;
            ParentPropertyName = propertyName ?? string.Empty;
            Group = group;
            // A title equal to the method's file name without extension, ignoring case, is treated
            // as blank and gives no suffix.
            var titleIsBlank = string.IsNullOrEmpty(localizedTitle) ||
                               localizedTitle.Equals(LongPath.GetFileNameWithoutExtension(Name.Last), StringComparison.OrdinalIgnoreCase);
            // For example, title "Reset" on method "Init.gvi" gives "Init.gvi [Reset]" in
            // ToString.
            _localizedTitle = titleIsBlank ? String.Empty : " [" + localizedTitle + "]";
        }

        /// <summary>
        /// The name of the overrideable method.
        /// </summary>
        public QualifiedName Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Optional parent name for building the override name.  
        /// For example, when defining a virtual output, it names of both the get (parent) and the set (child) methods must be known.
        /// </summary>
        public string ParentPropertyName
        {
            get;
            private set;
        }

        /// <summary>
        /// Category used to group the overridable method.
        /// </summary>
        public TypeDefinitionOverridableMethodGroup Group
        {
            get;
            private set;
        }

        /// <summary>
        /// String representation of the method.
        /// </summary>
        public override string ToString()
        {
            return Name.Last + _localizedTitle;
        }

        /// <summary>
        /// Creates a new info object on each access.
        /// </summary>
        internal TypeDefinitionMemberOverrideInfo OverrideInfo => new TypeDefinitionMemberOverrideInfo(Name, ParentPropertyName);
    }
}
