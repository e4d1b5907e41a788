using System;
using System.Json;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This class provides utility methods for comparing JsonValues
    /// </summary>
    public static class JsonValueComparisonExtensions
    {
        /// <summary>
        /// Provides a comparison method for <see cref="JsonObject"/>.
        /// This method performs a deep compare on JsonObjects, and can be used in situations where
        /// JsonObject.Equals is not sufficient.
        /// </summary>
        public static bool JsonObjectEquals(this JsonObject obj1, JsonObject obj2)
        {
            // A reference match, including both values being null, is equal without looking at the
            // contents.
            if (obj1 == obj2)
            {
                return true;
            }

            if (obj1 == null || obj2 == null)
            {
                return false;
            }

            // Instances must have exactly the same runtime type, so a derived JsonObject never
            // equals a plain one.
            if (obj1.GetType() != obj2.GetType())
            {
                return false;
            }

            // Once the counts are known to match, checking that every key in obj1 exists in obj2
            // is enough to show that both have the same key set.
            if (obj1.Count != obj2.Count)
            {
                return false;
            }

            foreach (var key in obj1.Keys)
            {
                if (!obj2.ContainsKey(key))
                {
                    return false;
                }
                if (!JsonValueEquals(obj1[key], obj2[key]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Provides a comparison method for <see cref="JsonObject"/> and then performs a search for a superset if fails
        /// The superset is allowed to have properties not in the subset, and child properties can be subsets of Superset properties
        /// This is meant for simple comparison of properties ignoring potential nesting differnces
        /// </summary>
        public static bool JsonObjectSubset(this JsonValue subset, JsonValue superset)
        {
            var superobj = superset as JsonObject;
            var subobj = subset as JsonObject;
            if (superobj == null || subobj == null)
            {
                return false;
            }

            // The arguments are deliberately swapped here, because the overload being called takes
            // the superset first.
            return JsonObjectSubset(superobj, subobj);
        }

        /// <summary>
        /// Provides a comparison method for <see cref="JsonObject"/> and then performs a search for a superset if fails
        /// The superset is allowed to have properties not in the subset, and child properties can be subsets of Superset properties
        /// This is meant for simple comparison of properties ignoring potential nesting differnces
        /// </summary>
        public static bool JsonObjectSubset(this JsonObject superset, JsonObject subset)
        {
            return JsonObjectSubset(superset, subset, false);
        }

        /// <summary>
        /// Provides a comparison method for <see cref="JsonObject"/> and then performs a search for a superset if fails
        /// The superset is allowed to have properties not in the subset, and child properties can be subsets of Superset properties if the flag specifies
        /// Child properties will be checked for equality unless that flag allows it to be subset also
        /// This is meant for simple comparison of properties ignoring potential nesting differences
        /// </summary>
        public static bool JsonObjectSubset(this JsonObject superset, JsonObject subset, bool childPropertiesCanBeSubset)
        {
            if (superset == null || subset == null)
            {
                return false;
            }

            // This is a quick rejection. A superset can never have fewer keys than the subset it
            // contains.
            if (superset.Count < subset.Count)
            {
                return false;
            }

            foreach (var key in subset.Keys)
            {
                if (!superset.ContainsKey(key))
                {
                    return false;
                }

                var superchild = superset[key] as JsonObject;
                var subchild = subset[key] as JsonObject;
                // Looser matching for nested objects only happens when both sides are objects and
                // the flag is on. Otherwise the values must be exactly equal.
                if (childPropertiesCanBeSubset && superchild != null && subchild != null)
                {
                    // if the child test fails, go straight to the main compare,
                    // we want to allow exact matches before doing the looser subset checks
                    if (superchild.JsonObjectSubset(subchild, true))
                    {
                        continue;
                    }
                    return false;
                }

                if (!JsonValueEquals(superset[key], subset[key]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Provides a comparison method for <see cref="JsonArray"/>.
        /// This method performs a deep compare on JsonArrays, and can be used in situations where
        /// JsonArray.Equals is not sufficient.
        /// </summary>
        public static bool JsonArrayEquals(this JsonArray array1, JsonArray array2)
        {
            if (array1 == array2)
            {
                return true;
            }

            if (array1 == null || array2 == null)
            {
                return false;
            }

            if (array1.GetType() != array2.GetType())
            {
                return false;
            }

            if (array1.Count != array2.Count)
            {
                return false;
            }

            // Order matters here. The same elements in a different order are not equal.
            for (int i = 0; i < array1.Count; ++i)
            {
                var left = array1[i];
                var right = array2[i];
                if (!JsonValueEquals(left, right))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Provides a comparison method for <see cref="JsonPrimitive"/>.
        /// This method calls the ToString override on both JsonPrimitives and compares them for equality.
        /// </summary>
        public static bool JsonPrimitiveEquals(this JsonPrimitive prim1, JsonPrimitive prim2)
        {
            if (prim1 == prim2)
            {
                return true;
            }

            if (prim1 == null || prim2 == null)
            {
                return false;
            }

            // The types are checked first so that, for example, the number 1 and the string "1"
            // are not treated as equal just because their text matches.
            if (prim1.JsonType != prim2.JsonType)
            {
                return false;
            }

            // Convert to string for literal comparison. Json seems to encode
            // "0.05000000074505806" and "0.05" to the same string.
            return prim1.ToString().Equals(prim2.ToString());
        }

        /// <summary>
        /// Provides a comparison method for JSON objects that may or may not be pre-parsed as JSON.
        /// Each string is parsed and the <see cref="JsonObjectEquals(JsonObject, JsonObject)"/> method
        /// is called with the resulting objects as parameters.
        /// </summary>
        /// <param name="value1">Either a string or <see cref="JsonObject"/> that will be compared to <paramref name="value2"/>.</param>
        /// <param name="value2">Either a string or <see cref="JsonObject"/> that will be compared to <paramref name="value1"/>.</param>
        public static bool JsonObjectEqualsParseStrings(this JsonValue value1, JsonValue value2)
        {
            if (value1 == null || value2 == null)
            {
                // Two nulls are equal, but exactly one null is not.
                return value1 == null && value2 == null;
            }

            // A string value is parsed as JSON text. A string that parses to something other than
            // an object ends up throwing ArgumentException, and text that is not valid JSON makes
            // Parse throw.
            var obj1 = value1 as JsonObject ?? (value1.JsonType == JsonType.String ? JsonValue.Parse((string)value1) as JsonObject : null);
            if (obj1 == null)
            {
                throw new ArgumentException("Input should be JsonObject, a JsonValue of type string, or null", nameof(value1));
            }

            var obj2 = value2 as JsonObject ?? (value2.JsonType == JsonType.String ? JsonValue.Parse((string)value2) as JsonObject : null);
            if (obj2 == null)
            {
                throw new ArgumentException("Input should be JsonObject, a JsonValue of type string, or null", nameof(value2));
            }

            return JsonObjectEquals(obj1, obj2);
        }

        /// <summary>
        /// Provides a deep comparison method for <see cref="JsonValue"/> objects. If the objects are both JsonObjects or
        /// both JsonArrays, then the recursive JsonObjectEquals or JsonArrayEquals will be called, respectively. If both
        /// objects are JsonPrimitives then the <see cref="JsonPrimitiveEquals(JsonPrimitive, JsonPrimitive)"/>
        /// method will be called with the objects.
        /// </summary>
        public static bool JsonValueEquals(this JsonValue value1, JsonValue value2)
        {
            if (value1 == value2)
            {
                return true;
            }

            if (value1 == null || value2 == null)
            {
                return false;
            }

            if (value1.JsonType != value2.JsonType)
            {
                return false;
            }

            // The JSON types were already checked to be the same, so the casts below cannot fail
            // for the types this switch handles.
            switch (value1.JsonType)
            {
                case JsonType.Object:
                    return JsonObjectEquals((JsonObject)value1, (JsonObject)value2);
                case JsonType.Array:
                    return JsonArrayEquals((JsonArray)value1, (JsonArray)value2);
                default:
                    return JsonPrimitiveEquals((JsonPrimitive)value1, (JsonPrimitive)value2);
            }
        }
    }
}
