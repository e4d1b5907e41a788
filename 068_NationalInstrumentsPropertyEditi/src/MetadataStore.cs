using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Manages adding, storing, and retrieving attributes for a type.
    /// </summary>
    [Export(typeof(IPropertyMetadataProvider))]
    public class MetadataStore : IPropertyMetadataProvider
    {
        /// <summary>
        /// Gets or sets a collection of tables that will auto-create attribute tables for a given type.
        /// </summary>
        [ImportMany]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "We need to set this property.")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "We need to set this property.")]
        public List<IAttributeTableBuilder> AttributeTableBuilders { get; set; }

        /// <summary>
        /// Records, per type, which builders have already produced a table, so each builder builds
        /// at most once for each type.
        /// </summary>
        private readonly Dictionary<Type, HashSet<IAttributeTableBuilder>> _resolvedBuilders = new Dictionary<Type, HashSet<IAttributeTableBuilder>>();
        /// <summary>
        /// Holds the first table added for each type. Later tables for the same type are kept in
        /// _additionalCustomAttributes.
        /// </summary>
        private readonly Dictionary<Type, AttributeTable> _customAttributes = new Dictionary<Type, AttributeTable>();
        /// <summary>
        /// Holds the tables added for a type after the first one, in the order they were added.
        /// </summary>
        private readonly Dictionary<Type, List<AttributeTable>> _additionalCustomAttributes = new Dictionary<Type, List<AttributeTable>>();
        /// <summary>
        /// Caches attributes read by reflection, per type and member.
        /// </summary>
        private readonly Dictionary<Type, AttributeTable> _compiledAttributes = new Dictionary<Type, AttributeTable>();

        /// <summary>
        /// Gets the custom attributes for a particular member using a descendants of the original owning type
        /// or the type itself if it already exists in this MetadataStore.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "This naming is consistent across Design DTC.")]
        public Attribute[] GetCustomAttributes(Type t, string memberName, Type attributeType)
        {
            return GetAttributes(t, memberName, attributeType);
        }

        /// <summary>
        /// Walks from t up through its base types. The first type whose custom table has an entry
        /// for the member wins. If none has one, reflection on t itself is used.
        /// </summary>
        private Attribute[] GetAttributes(Type t, string memberName, Type attributeType)
        {
            for (Type search = t; search != null; search = search.BaseType)
            {
                ResolveTables(search);

                Attribute[] attributes;
                if (TryGetTableAttributes(search, memberName, attributeType, out attributes))
                {
                    return attributes;
                }
            }

            return GetCompiledAttributes(t, memberName, attributeType);
        }

        private bool TryGetTableAttributes(Type t, string memberName, Type attributeType, out Attribute[] attributes)
        {
            var tables = new List<AttributeTable>();
            AttributeTable table;
            if (_customAttributes.TryGetValue(t, out table))
            {
                tables.Add(table);
            }
            List<AttributeTable> more;
            if (_additionalCustomAttributes.TryGetValue(t, out more))
            {
                tables.AddRange(more);
            }
            var found = new List<Attribute>();
            var any = false;
            foreach (var candidate in tables)
            {
                Attribute[] part;
                if (candidate.GetCustomAttributes(memberName, attributeType, out part))
                {
                    any = true;
                    found.AddRange(part);
                }
            }
            attributes = found.ToArray();
            return any;
        }

        private void ResolveTables(Type t)
        {
            // These queries are lazy. They run during the foreach below, after the set for t
            // exists.
            var builders = AttributeTableBuilders
                                .Where(builder => builder.ContainsAttributesForType(t));
            var unresolvedBuilders =
                builders.Where(builder => IsUnresolvedForType(t, builder));

            HashSet<IAttributeTableBuilder> set;
            if (!_resolvedBuilders.TryGetValue(t, out set))
            {
                set = new HashSet<IAttributeTableBuilder>();
                _resolvedBuilders[t] = set;
            }

            foreach (var builder in unresolvedBuilders)
            {
                var table = builder.BuildTableForType(t);
                // When several builders match one type, the tables from all of them are kept.
                AddAttributeTable(t, table);
                set.Add(builder);
            }
        }

        private bool IsUnresolvedForType(Type t, IAttributeTableBuilder builder)
        {
            HashSet<IAttributeTableBuilder> set;
            return (!_resolvedBuilders.TryGetValue(t, out set)) || (!set.Contains(builder));
        }

        /// <summary>
        /// All attributes of the member are stored unfiltered, then filtered to attributeType for
        /// this call. A member name that is not found returns an empty array and is not cached.
        /// </summary>
        private Attribute[] GetCompiledAttributes(Type t, string memberName, Type attributeType)
        {
            AttributeTable table;
            if (!_compiledAttributes.TryGetValue(t, out table))
            {
                table = new AttributeTable();
                _compiledAttributes[t] = table;
            }
            Attribute[] attributes;
            if (table.GetCustomAttributes(memberName, attributeType, out attributes))
            {
                return attributes;
            }
            // Only the first member with this name is used, so further overloads are ignored.
            // Inherited attributes are included.
            var member = t.GetMember(memberName).FirstOrDefault();
            if (member != null)
            {
                attributes = member.GetCustomAttributes(true).OfType<Attribute>().ToArray();
                table.AddAttributes(memberName, attributes);
                attributes = attributes.Where(attribute => attributeType.IsAssignableFrom(attribute.GetType())).ToArray();
            }
            else
            {
                attributes = new Attribute[0];
            }
            return attributes;
        }

        private void AddAttributeTable(Type t, AttributeTable table)
        {
            if (!_customAttributes.ContainsKey(t))
            {
                _customAttributes[t] = table;
                return;
            }
            List<AttributeTable> tables;
            if (!_additionalCustomAttributes.TryGetValue(t, out tables))
            {
                tables = new List<AttributeTable>();
                _additionalCustomAttributes[t] = tables;
            }
            tables.Add(table);
        }

        /// <summary>
        /// Gets an attribute for a given member using a descendant of the original owning type
        /// or the type itself if it already exists in this MetadataStore.
        /// </summary>
        public Attribute GetCustomAttribute(Type owningType, MemberInfo element, Type attributeType)
        {
            return GetCustomAttributes(owningType, element, attributeType).FirstOrDefault();
        }

        /// <summary>
        /// Gets the custom attributes for a particular member using a descendants of the original owning type
        /// or the type itself if it already exists in this MetadataStore.
        /// </summary>
        public Attribute[] GetCustomAttributes(Type owningType, MemberInfo element, Type attributeType)
        {
            // Lookup is by member name only, so the MemberInfo's declaring type and signature play
            // no part.
            return GetCustomAttributes(owningType, element.Name, attributeType);
        }
    }
}
