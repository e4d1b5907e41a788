using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Represents a built-in node that belongs to a Loop.
    /// </summary>
    public class LoopBuiltIn : StructureBuiltIn
    {
        #region Public Properties

        /// <summary>
        /// Gets the Loop this LoopBuiltIn belongs to.
        /// </summary>
        public Loop Loop
        {
            // The parent of this node is not the loop itself; the loop is one level further up.
            get { return (Loop)Parent.Parent; }
        }


        #endregion
    }
}
