using System;
using System.ComponentModel.Design;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    /// <summary>
    /// Type specific designer class for Boolean controls.
    /// </summary>
    internal class BooleanDesigner : ControlBaseDesigner
    {
        #region Constructor

        /// <summary>
        /// Constructs a BooleanDesigner.
        /// </summary>
        public BooleanDesigner()
            : base()
        {
        }

        #endregion
    }
}
