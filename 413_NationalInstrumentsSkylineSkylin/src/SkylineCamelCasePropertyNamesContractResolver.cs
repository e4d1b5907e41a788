/*
 * Keeps camel-casing property names but returns dictionary keys unchanged, so a dictionary key
 * "FooBar" is written as "FooBar" rather than "fooBar".
 */
using Newtonsoft.Json.Serialization;
using System;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// Customized json contract resolver for skyline.
    /// </summary>
    public class SkylineCamelCasePropertyNamesContractResolver : CamelCasePropertyNamesContractResolver
    {
        protected override JsonDictionaryContract CreateDictionaryContract(Type objectType)
        {
            JsonDictionaryContract contract = base.CreateDictionaryContract(objectType);
            contract.DictionaryKeyResolver = name => name;
            return contract;
        }
    }
}
