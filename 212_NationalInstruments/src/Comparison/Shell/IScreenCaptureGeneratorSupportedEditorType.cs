using System;
using System.Collections.Generic;

namespace NationalInstruments.Comparison.Shell
{
    /// <summary>
    /// The metadata of an <see cref="IEditorScreenCaptureGenerator"/> export: the editor types it captures.
    /// </summary>
    public interface IScreenCaptureGeneratorSupportedEditorType
    {
        /// <summary>The editor types.</summary>
        IEnumerable<Type> SupportedEditorTypes { get; }
    }
}
