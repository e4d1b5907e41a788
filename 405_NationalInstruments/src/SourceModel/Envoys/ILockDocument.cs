using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Locks a referenced file's document against edits.
    /// </summary>
    public interface ILockDocument : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>Gets whether the document is locked (it can't be edited; the palette is hidden).</summary>
        bool IsLocked { get; }
    }
}
