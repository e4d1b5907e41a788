using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A placeholder element whose State is always None.
    /// </summary>
    public class MethodDefinitionProxy : Element
    {
        public override ElementState State
        {
            get { return ElementState.None; }
        }
    }

 
    /// <summary>
    /// Provides support for loading and saving of terminals.
    /// </summary>
    public class TerminalsPersistenceProxy : Element
    {
        /// <summary>
        /// Its state is none.
        /// </summary>
        public override ElementState State
        {
            get { return ElementState.None; }
        }
    }

}
