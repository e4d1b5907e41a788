#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

#endregion Using Directives

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>This helper keeps track of attributes for a type's member name.</summary>
    public class AttributeTable
    {
        /// <summary>The dictionary storing member name to attributes mappings.</summary>
        private Dictionary<string, List<Attribute>> _attributes = new Dictionary<string, List<Attribute>>();

        /// <summary>Gets a list of a specified type of attributes from the attribute table.</summary>
        /// <param name="memberName">The member name to retrieve attributes for.</param>
        /// <param name="attributetype">The type of attribute to retrieve.</param>
        /// <param name="attributes">The output of the attributes found.</param>
        /// <returns>Whether or not attributes were found.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#", Justification = "don'twanttouseNULLtosaythatwedon'thaveany")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "attributetype", Justification = "TODO")]
        public bool GetCustomAttributes(string memberName, Type attributetype, out Attribute[] attributes)
        {
            // Stays null when the member has no entry, but becomes an empty array when the member
            // exists and no attribute matches.
            attributes = null;

            List<Attribute> attributeList;
            if(_attributes.TryGetValue(memberName, out attributeList))
            {
                // IsAssignableFrom also matches derived attribute types, so asking for
                // typeof(Attribute) returns every attribute stored for the member.
                attributes = attributeList.Where(attribute => attributetype.IsAssignableFrom(attribute.GetType())).ToArray();
                return attributes.Length != 0;
            }

            return false;
        }

        /// <summary>Add all the custom attributes of a class.</summary>
        /// <param name="memberName">The member name containing the attributes.</param>
        /// <param name="attributes">The attributes to add.</param>
        public void AddAttributes(string memberName, IEnumerable<Attribute> attributes)
        {
            // Replaces any earlier list for the same member instead of merging. The sequence is
            // copied into a new list, so later changes to the caller's collection do not reach the
            // table.
            _attributes[memberName] = new List<Attribute>(attributes);
        }
    }
}
