using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Event args for symbols that are observed by <see cref="SystemManagementSymbolObserver"/>.
    /// </summary>
    internal sealed class SystemManagementSymbolChangedEventArgs(ISystemModelContent content) : EventArgs
    {
        /// <summary>
        /// Gets content that is being observed.
        /// </summary>
        public ISystemModelContent Content { get; } = content;
    }
}
