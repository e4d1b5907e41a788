/*
 * Designer for arrays of Boolean controls. Its hit test reports a hit only for child controls that
 * are not Boolean items.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
    internal class BooleanArrayDesigner<TControl,TItem> : ControlArrayDesigner
        where TControl : ControlArray<TItem>
        where TItem : NationalInstruments.UI.WindowsForms.Boolean, ICloneable, System.ComponentModel.INotifyPropertyChanged, new()     
    {
		protected override bool GetHitTest(Control control)
        {
            return !(control is NationalInstruments.UI.WindowsForms.Boolean);
        }
    }
}
