// Written new: the wireable a terminal belongs to, as 341's cable wiring behavior and wiring helper read it (the routing
// information of a terminal takes its node so).
namespace NationalInstruments.SourceModel
{
    public abstract partial class WireableTerminal
    {
        /// <summary>Gets the wireable (node or wire) the terminal belongs to, or null.</summary>
        public Wireable Wireable => Owner as Wireable;
    }
}
