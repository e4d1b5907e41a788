/*
 * Maps ring entry names to values and converts through a type converter. ToString joins keys and
 * values alternately with commas in enumeration order, so {A:1, B:2} gives "A,1,B,2".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Converters;
using System.ComponentModel;

namespace NationalInstruments.Controls
{
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification="Cannot have dictionary in the name")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dict", Justification="Cannot have dictionary in the name")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT012:SerializableTypesFollowConventions", Justification = "TODO: -jdoe")]
    [TypeConverter(typeof(RingDictionaryConverter))]
    public class RingDict : Dictionary<string, object>
    {
        public override string ToString()
        {
            // Each value's ToString is called, so every value must be non-null. An empty
            // dictionary gives an empty string.
            return String.Join(",",
                               this.Select(pair => pair.Key + "," + pair.Value.ToString()).ToArray());
        }

    }
}
