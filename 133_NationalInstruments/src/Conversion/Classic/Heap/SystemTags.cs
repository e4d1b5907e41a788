/*
 * Tag validator, exported through MEF as a single shared instance, that accepts only IDs named in
 * the TagName enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using engModel = NationalInstruments;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using ngModel = NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SystemTags : IValidTags
    {
        private readonly HashSet<TagName> _tags;

        public SystemTags()
        {
            _tags = new HashSet<TagName>();
            // The set is filled once in the constructor; enum members sharing a value collapse to
            // one entry.
            foreach (TagName tag in typeof(TagName).GetEnumValues())
            {
                _tags.Add(tag);
            }
        }

        public bool HasTag(int tagID)
        {
            // An ID with no TagName member, e.g. one above the largest enum value, returns false.
            return _tags.Contains((TagName)tagID);
        }
    }
}
