using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// Provides arguments for a symbol changed event.
  /// </summary>
  public class SymbolChangedEventArgs : EventArgs
  {

    /// <summary>
    /// SymbolChangedEventArgs constructor.
    /// </summary>
    public SymbolChangedEventArgs()
    {
    }
  }
}
