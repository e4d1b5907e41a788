/*
 * Lets the user edit the labels and values of a ring, or view the member names of an enum, through
 * a modal values dialog. A button click fills the dialog from the adorned element and shows it.
 * The dialog itself is passed as the user state, so the close handler can get it back. When the
 * dialog closes with OK, the rows become a name-to-number dictionary. For ring elements, the
 * RingInfo, Value and default value are written to the model inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.Design;
using Divelements.SandRibbon;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Adorner for defining Ring or Enum definitions
    /// </summary>
    public partial class RingEnumAdorner : UserControl
    {
        /// <summary>
        /// Holds the model to edit, and its type picks the behavior: IRingValues for rings,
        /// IEnumType for enums.
        /// </summary>
        private FrameworkElement _adornedElement;
        /// <summary>
        /// ctor - passes adorned element
        /// </summary>
        /// <param name="el"></param>
        public RingEnumAdorner(FrameworkElement el)
        {
            _adornedElement = el;
            InitializeComponent();
        }

        private void CloseHandler(BaseWindow who, object userState)
        {
            // userState is the dialog that HandleButtonClick passed to ShowModal, so this cast
            // recovers it.
            HandleClose((RingValuesDialog)userState);
        }

        internal void HandleClose(IRingValuesDialog dlg)
        {
            if (dlg.DialogOK)
            {
                RingDict newValues = new RingDict();
                int index;

                // update the ring labels/values
                foreach (RingValue t in dlg.ItemsList)
                {
                    // TryParse leaves index at 0 when the text is not a number, so a value of
                    // "abc" is stored as 0.
                    index = 0;
                    int.TryParse(t.Value, out index);
                    try
                    {
                        // An entry whose Add throws ArgumentException is logged and left out
                        // instead of ending the update.
                        newValues.Add(t.Name, index);
                    }
                    catch (ArgumentException ex)
                    {
                        System.Diagnostics.Debug.WriteLine("Caught exception in RingEnumAdorner: {0}", ex.Message);
                    }
                }

                XamlElement el = _adornedElement.GetModelForVisual() as XamlElement;

                // All property changes below go into one user transaction, and they take effect
                // only when it commits.
                using (IActiveTransaction transaction = el.TransactionManager.BeginTransaction("Update ring", TransactionPurpose.User))
                {
                    int value;
                    RingValue ringValue = null;

                    if (_adornedElement is NationalInstruments.Controls.IRingValues)
                    {
                        // Index is the current selection. If it is out of range, the first row is
                        // used instead. Example: Index 5 with 3 rows falls back to row 0, and no
                        // rows means no selection.
                        value = (int)el.GetValueProperty(new PropertyIdentifier("Index"));

                        if (value >= 0 && value < dlg.ItemsList.Count)
                        {
                            ringValue = dlg.ItemsList[value];
                        }
                        else if (dlg.ItemsList.Count > 0)
                        {
                            ringValue = dlg.ItemsList[0];
                        }

                        // An empty dictionary clears RingInfo instead of setting an empty one.
                        if (newValues.Count > 0)
                        {
                            el.SetValueProperty(new PropertyIdentifier("RingInfo"), newValues);
                        }
                        else
                        {
                            el.ClearValueProperty(new PropertyIdentifier("RingInfo"), true);
                        }

                        if (ringValue != null)
                        {
                            // Value becomes the number that the selected row's name maps to in the
                            // new dictionary.
                            el.SetValueProperty(new PropertyIdentifier("Value"), newValues[ringValue.Name]);
                        }
                        else
                        {
                            el.ClearValueProperty(new PropertyIdentifier("Value"), true);
                        }

                        DataItem item = DataItemHelpers.GetDefaultPropertyDataItem(el);
                        // The data item's default is refreshed from the new Value only when a row
                        // was selected and an item exists.
                        if (ringValue != null && item != null)
                        {
                            item.SetDefaultValueFromProperty(el, new PropertyIdentifier("Value"));
                        }
                    }
                    else
                    {
                        IEnumType enumType = (IEnumType)_adornedElement;
                    }
                    transaction.Commit();
                }
            }
        }

        private void Button_Click(object sender, ActivateEventArgs e)
        {
            // The dialog is taken as IRingValuesDialog, so any implementation can be filled and
            // shown by HandleButtonClick.
            HandleButtonClick(new RingValuesDialog());
        }

        internal void HandleButtonClick(IRingValuesDialog dlg)
        {
            if (_adornedElement is IRingValues)
            {
                IRingValues ringValues = (IRingValues)_adornedElement;
                if (ringValues.RingInfo != null)
                {
                    RingValue ringValue;

                    foreach (KeyValuePair<String, object> pair in ringValues.RingInfo)
                    {
                        // Each RingInfo pair becomes one row, with its value turned into text
                        // through ToString.
                        ringValue = new RingValue(pair.Key, pair.Value.ToString());
                        dlg.ItemsList.Add(ringValue);
                    }
                }
            }
            else
            {
                IEnumType e = (IEnumType)_adornedElement;
                Type enumType = e.EnumType;
                if (enumType != null)
                {
                    // The public static fields of an enum type are its members. They are numbered
                    // by position in the order GetFields returns them, so fields A, B, C give "0",
                    // "1", "2" whatever values they declare.
                    FieldInfo[] fields = enumType.GetFields(BindingFlags.Static | BindingFlags.Public);
                    int num = 0;
                    foreach (FieldInfo info in fields)
                    {
                        RingValue item = new RingValue(info.Name, num.ToString(CultureInfo.CurrentCulture));
                        dlg.ItemsList.Add(item);
                        num++;
                    }
                }
            }

            // Only edit values in the ring
            if (_adornedElement is IEnumType)
            {
                // Enum rows may only be viewed by name, while ring values stay editable.
                dlg.EditableValues = false;
            }
            else
            {
                dlg.EditableValues = true;
            }
            // The dialog is passed as user state so that CloseHandler receives this same instance.
            dlg.ShowModal(this, new DialogCloseHandler(CloseHandler), dlg);
        }
    }
}
