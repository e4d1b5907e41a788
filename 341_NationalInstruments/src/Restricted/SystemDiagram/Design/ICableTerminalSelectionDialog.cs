/*
 * Abstracts a dialog, owned by a WPF Window, that is given a read-only list of potential
 * connections and exposes one selection.
 */
using NationalInstruments.Restricted.SystemModel;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  internal interface ICableTerminalSelectionDialog
  {
    void Init(IReadOnlyList<PotentialConnectionInfo> options);
    Window Owner { set; }
    PotentialConnectionInfo Selection { get;  }
    bool? ShowDialog();
  }
}
