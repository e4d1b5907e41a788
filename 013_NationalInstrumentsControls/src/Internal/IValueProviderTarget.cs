using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// An interface that defines how a value provider handles the properties of a value control target.
    /// </summary>
    internal interface IValueProviderTarget
    {
        /// <summary>
        /// Gets or sets the formatted value.
        /// </summary>
        string Value { get; set; }
    }
}
