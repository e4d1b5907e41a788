using System;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage
{
    /// <summary>
    /// Marks a <see cref="LinkRef"/> class with the LinkRef type it implements.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class LinkRefTypeAttribute : Attribute
    {
        /// <summary>
        /// Gets the LinkRef type.
        /// </summary>
        public LinkRefType Type { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">The LinkRef type.</param>
        public LinkRefTypeAttribute(LinkRefType type)
        {
            Type = type;
        }
    }
}
