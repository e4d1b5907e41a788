using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls;

namespace NationalInstruments.ShellControls.Internal
{
    /// <summary>
    /// An interface to control the behavior of the Nullable Numeric TextBox.
    /// </summary>
    /// <typeparam name="TData">The data type of the range.</typeparam>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
                     "LRT009:PublicTypesAreNotInInternalNamespaces",
                     Justification = "TODO")]
    public interface INullableNumericTextBoxOperations<TData>
    {
        /// <summary>
        /// Gets the default (or special) interval.
        /// </summary>
        TData DefaultInterval { get; }

        /// <summary>
        /// Gets the default range.
        /// </summary>
        Range<TData> DefaultRange { get; }
    }
}
