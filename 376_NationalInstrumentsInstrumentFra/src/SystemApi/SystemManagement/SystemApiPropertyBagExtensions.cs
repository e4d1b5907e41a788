// Written for the tree: the one member of part 339's SystemApiPropertyBagExtensions (namespace
// NationalInstruments.SystemApi.SystemManagement) that this part calls; 339 is not in the build. This copy is internal
// to this assembly and gives way to 339's once that part is built.
using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemApi.SystemManagement
{
    internal static class SystemApiPropertyBagExtensions
    {
        /// <summary>
        /// The values of an expert-indexed tag (such as DriverProgName0), one per expert the item has: the tag plus the
        /// expert's index, for as many experts as NumberOfDrivers counts, up to the first one the bag lacks.
        /// </summary>
        public static IEnumerable<string> GetExpertIndexedStringValues(this IReadOnlyPropertyBag bag, AttributeTag tag)
        {
            var count = (int)bag.GetPropertyOrDefault(AttributeTag.NumberOfDrivers, 0);
            for (var i = 0; i < count; ++i)
            {
                string value;
                try
                {
                    value = (string)bag[tag + i];
                }
                catch (PropertyNotExistException)
                {
                    yield break;
                }

                yield return value;
            }
        }
    }
}
