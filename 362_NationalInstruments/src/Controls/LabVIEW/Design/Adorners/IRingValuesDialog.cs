/*
 * Declares an internal contract for a modal dialog that edits a collection of ring values and
 * reports acceptance through DialogOK.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.UI.CanvasSupport.Utilities;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    internal interface IRingValuesDialog
    {
        /// <summary>
        /// The method returns nothing, so results come back through the close handler, which is
        /// passed the caller's userState.
        /// </summary>
        void ShowModal(DependencyObject reference, DialogCloseHandler closeHandler, object userState);

        bool EditableValues { get; set; }

        ObservableCollection<RingValue> ItemsList { get; set; }

        bool DialogOK { get; set; }
    }
}
