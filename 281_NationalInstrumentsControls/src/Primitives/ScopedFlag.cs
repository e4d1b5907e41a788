using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>Represents a boolean flag whose state may be changed temporarily.</summary>
    /// <seealso cref="ScopedVariable{T}"/>
    [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "Name is fine.")]
    public sealed class ScopedFlag : ScopedVariable<bool>
    {
        /// <summary>Initializes a new instance of the <see cref="ScopedFlag"/> class.</summary>
        /// <param name="name">The name of the flag.</param>
        public ScopedFlag(string name)
            : base(name, false)
        {
        }

        /// <summary>Sets the flag (if unset) for the current scope.</summary>
        /// <returns>An <see cref="IDisposable"/> that resets the value of the <see cref="ScopedVariable{T}"/> to its <see cref="ScopedVariable{T}.DefaultValue"/>.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "Name is fine.")]
        public IDisposable SetFlag() => SetValue(true);

        /// <summary>Tries to set the flag for the current scope.</summary>
        /// <returns>If the flag is set, null; otherwise an <see cref="IDisposable"/> that resets the value of the <see cref="ScopedVariable{T}"/> to its <see cref="ScopedVariable{T}.DefaultValue"/>.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "Name is fine.")]
        public IDisposable TrySetFlag() => TrySetValue(true);
    }
}
