using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.Design;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>
    /// Provides functionality to allow only Booleans and Booleans of deriving types to be added to a BooleanArray.
    /// </summary>
    /// <typeparam name="TControl">The type of <see cref="BooleanArray{TItem}"/> to which this designer applies.</typeparam>
    /// <typeparam name="TItem">The type of <see cref="Boolean"/> this array contains.</typeparam>
    internal class BooleanArrayDesigner<TControl, TItem> : ControlArrayDesigner
        where TControl : NationalInstruments.UI.WindowsForms.ControlArray<TItem>
        where TItem : NationalInstruments.UI.WindowsForms.Boolean, ICloneable, INotifyPropertyChanged, new()
    {
        #region ControlArrayDesigner implementation
        /// <summary>
        /// Returning true for non-Boolean controls lets the designer pass mouse input to them,
        /// while Boolean items take none.
        /// </summary>
        protected override bool GetHitTest(Control control)
        {
            // If the control is NOT a Boolean (or deriving type) then allow hit test.
            return !(control is NationalInstruments.UI.WindowsForms.Boolean);
        }
        #endregion
    }
}
