using System;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// All the possible enumeration values of a tag.
    /// </summary>
    public enum TagName
    {
        /// <summary>
        /// Means the end of an object.
        /// </summary>
        End = -1,

        /// <summary>
        /// Means the beginning of a constructor.
        /// </summary>
        Init = -2,

        /// <summary>
        /// Used in a couple of places starts the scope of an object.
        /// </summary>
        Scope = -3,

        /// <summary>
        /// Note arrays are indexed.
        /// </summary>
        Array = -4,

        /// <summary>
        /// Marks when we see a pointer, tags inside this tag are pointed to.
        /// </summary>
        Reference = -5,

        /// <summary>
        /// Element of an array.
        /// </summary>
        ArrayElement = -6,

        /// <summary>
        /// The root of the rtIDs.
        /// </summary>
        Root = -7
    }
}
