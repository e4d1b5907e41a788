using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// MetaData for RcxRepository.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class IsPrimaryAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IsPrimaryAttribute"/> class.
        /// </summary>
        /// <param name="isPrimary">if true, mark the repository to be priority</param>
        public IsPrimaryAttribute(bool isPrimary)
        {
            // Exposed as MEF export metadata under the property name IsPrimary, so importers can
            // read the flag without creating the part.
            IsPrimary = isPrimary;
        }

        /// <summary>
        ///  Gets a value indicating whether the repository has high priority.
        /// </summary>
        public bool IsPrimary { get; private set; }
    }
}
