using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Company short name attribute, applied to an assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class CompanyShortNameAttribute : Attribute
    {
        /// <summary>
        /// Gets the short name of the company.
        /// </summary>
        public string ShortName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyShortNameAttribute"/> class.
        /// </summary>
        public CompanyShortNameAttribute() : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyShortNameAttribute"/> class.
        /// </summary>
        /// <param name="shortName">The shortName of the company.</param>
        public CompanyShortNameAttribute(string shortName)
        {
            // A null name is stored as is; only the parameterless constructor defaults to empty.
            ShortName = shortName;
        }
    }
}
