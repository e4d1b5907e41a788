/*
 * Answers questions about how a refnum type's property items map during conversion. The
 * constructor flattens the properties of every type source into one list and records the id of the
 * first non-null old instance property. Each query looks up a property item's code in that list
 * and tests the type of its mapping target. A null item or an unknown code gives null from the
 * lookup, so the type tests return false and the filter name is null.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
   /// <summary>Provides convenient access to the mapping info for property
   /// nodes for a refnum type.</summary>
   class RefnumPropertySourceInfo
   {
      private readonly IEnumerable<RefnumPropertySource> _properties;
      /// <summary>
      /// Stays -1 when no type source has an old instance property; HasOldInstanceProperty tests
      /// for this value.
      /// </summary>
      private readonly int _oldInstancePropertyId = -1;

      /// <summary>Initializes an instance of RefnumPropertySourceInfo from
      /// property mappings for the specified refnum type.</summary>
      public RefnumPropertySourceInfo(IEnumerable<RefnumTypeSource> typeSources, CoreEventLog log)
      {
         // Flatten the multi-dimensional hierarchy of property mapping lists
         // from the mapping file.
         _properties = typeSources.SelectMany(typeMapping => typeMapping.Properties)
            .ToList();

         var typeInstanceProperties = typeSources
            .Select(mapping => mapping.OldInstanceProperty)
            .WhereNotNull();
         if (typeInstanceProperties.Any())
         {
            // With several type sources, only the first non-null instance property's id is kept.
            _oldInstancePropertyId = typeInstanceProperties.First().PropertyId;
         }

         typeInstanceProperties
            .Any(instanceProperty => instanceProperty != typeInstanceProperties.First());
      }

      public bool MapsToReferenceInTerminal(PropItemInfo propertyItemInfo)
      {
         return propertyItemInfo != null &&
            propertyItemInfo.PropertyItemCode == _oldInstancePropertyId;
      }

      public bool MapsToSubItemsTerminal(PropItemInfo propertyPathInfo)
      {
         var mapping = GetMappingForProperty(propertyPathInfo);
         return mapping is PropertyFilterSubitemsTerminalTarget;
      }

      public bool MapsToInliningVI(PropItemInfo propertyPathInfo)
      {
         var mapping = GetMappingForProperty(propertyPathInfo) as PropertyItemCompatibilityVITargetGroup;
         // True for a compatibility-VI target group, unless the group says to ignore it when
         // reference-in is wired and that terminal is wired. For example, with the flag set and a
         // signal on reference-in, the result is false.
         return mapping != null && (!mapping.IgnoreIfInstanceInConnected || !InstanceInConnected(propertyPathInfo.PropertyNode));
      }

      public string GetFilterName(PropItemInfo propertyPathInfo)
      {
         var mapping = GetMappingForProperty(propertyPathInfo) as PropertyMappingTarget;
         return mapping != null ? mapping.FilterName : null;
      }

      public bool HasSubItemsProperty(string filterName)
      {
         var found = FindSubItemsPropertyForFilter(filterName);
         if (found != null)
            return true;
         return false;
      }

      public bool HasOldInstanceProperty() => _oldInstancePropertyId != -1;

      private MappingTarget GetMappingForProperty(PropItemInfo propertyPathInfo)
      {
         if (propertyPathInfo != null)
         {
            // The first property whose id equals the item's code wins; later duplicates are never
            // consulted.
            var property = _properties.FirstOrDefault(mapping => mapping.PropertyId == propertyPathInfo.PropertyItemCode);
            if (property != null)
            {
               return property.Target;
            }
         }

         return null;
      }

      private RefnumPropertySource FindSubItemsPropertyForFilter(string filterName)
      {
         // Filter names are compared with string equality, so the match is ordinal and
         // case-sensitive.
         return _properties.FirstOrDefault(p =>
         {
            var filter = p.Target as PropertyFilterSubitemsTerminalTarget;
            return filter != null && filter.FilterName == filterName;
         });
      }

      private static bool InstanceInConnected(PropNode propertyNode)
      {
         // Wired means the node's reference-in terminal has an owner signal.
         return propertyNode.ReferenceInTerminal.OwnerSignal != null;
      }

   }
}
