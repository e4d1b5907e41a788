/*
 * Pairs a dictionary of property values with the PropertiesUpdateOption for applying them; both
 * are fixed at construction, and the dictionary reference is kept rather than copied.
 */
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core
{
    public class DictionaryPropertyUpdater
    {
        public Dictionary<string, object> Items { get; }
        public PropertiesUpdateOption UpdateOptions { get; }
        public DictionaryPropertyUpdater(Dictionary<string, object> items, PropertiesUpdateOption updateOptions)
        {
            Items = items;
            UpdateOptions = updateOptions;
        }
    }
}
