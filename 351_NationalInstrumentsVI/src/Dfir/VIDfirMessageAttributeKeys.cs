using System;
using System.ComponentModel.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>User Message Attribute Keys for VI</summary>
    public static class VIDfirMessageAttributeKeys
    {
        /// <summary>Suggestion attribute for an ambiguous resource.</summary>
        /// <value>
        /// A string containing the attribute value.
        /// </value>
        public static readonly string AmbiguousResource = @"AmbiguousResource";
    }
}
