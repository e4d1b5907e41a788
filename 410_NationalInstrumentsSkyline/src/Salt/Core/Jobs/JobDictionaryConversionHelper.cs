using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using NationalInstruments.Skyline.Shared.Helper;
using NationalInstruments.Skyline.Sysmgmt.Http;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core.Jobs
{
    /// <summary>
    /// Job Dictionary conversion helper creates a search dictionary for a given Enum
    /// </summary>
    public static class JobDictionaryConversionHelper
    {
        /// <summary>
        /// This function returns a dictionary of the given Enum type, lookup value being the A value
        /// matches to a B value. For example, if you are trying to search for a lookup enum value
        /// for a given string.
        /// </summary>
        /// <typeparam name="T">Enum type</typeparam>
        /// <returns>Dictionary, lookup value being the A value matches to a B value.</returns>
        public static Dictionary<string, T> GetEnumMemberValuesDictionary<T>()
        {
            // Each enum member is registered under both its EnumMember attribute value and its C#
            // name, so either spelling finds it.
            var d = new Dictionary<string, T>();
            foreach (T t in Enum.GetValues(typeof(T)))
            {
                // A key that is already present, such as an attribute value equal to another
                // member's name or to its own name, keeps the member registered first.
                var attributeValue = t.GetEnumMemberAttributeValue();
                if (!d.ContainsKey(attributeValue)) d.Add(attributeValue, t);
                if (!d.ContainsKey(t.ToString())) d.Add(t.ToString(), t);
            }
            return d;
        }
    }
}
