/*
 * Base for method-call nodes on the diagram. It reports property changes the same way BaseContent
 * does and gives each terminal documentation built from the terminal's description. It offers an
 * empty terminal context menu by default and can prune terminals that have a void type and no
 * wire.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.SourceModel;
using System.ComponentModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    public abstract class BaseMethodCall : MethodCall, IDspNotifyPropertyChanged, ITerminalContextMenuNode
    {
        public virtual ValriTor MethodType
        {
            // Falls back to ValriTor.Unset when no call target is selected or the selected target
            // has no signature.
            get { return SelectedMethodCallTarget?.Signature ?? ValriTor.Unset; }
        }

        public virtual Element AsElement
        {
            get { return this; }
        }

        public void NotifyObservers(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override NationalInstruments.SourceModel.IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            return new DspNodeDocumentation(terminal.Description);
        }

        /// <summary>
        /// Default handler that returns an empty list of commands. Override this method in subclasses to provide additional commands.
        /// </summary>
        public virtual IEnumerable<ICommandEx> EnumerateTerminalContextMenuCommands(Terminal terminal)
        {
            return Enumerable.Empty<ICommandEx>();
        }

        /// <summary>
        /// Removes terminals that contain void datatypes when update is called
        /// </summary>
        public void UpdateBaseMethodCallTerminals()
        {
            // Only terminals that are both void-typed and unconnected are removed, so a wired
            // terminal survives even when its type is void. ToList copies the matches first
            // because removing terminals while enumerating Terminals would change that collection.
            foreach (Terminal terminal in Terminals.Where(terminal => terminal.DataType.IsVoid() && !terminal.Connected).ToList())
            {
                RemoveWireableTerminal(terminal as WireableTerminal);
            }
        }
    }
}
