using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Controls;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using INumericDataEditorViewModel = NationalInstruments.Restricted.MultirateDiagram.Editor.Controls.INumericDataEditorViewModel;
using LocalizedStrings = NationalInstruments.Restricted.MultirateDiagram.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Dialogs
{
    /// <summary>
    /// Dialog for editing arrays of numeric data
    /// </summary>
    public class NumericDataEditorDialog : INumericDataEditorViewModel, IConfigurableNodeDialogViewModel,
        IConfigurableNodeDialogPageViewModel
    {
        /// <summary>
        /// Protected constructor due to PublicAPI presence
        /// </summary>
        /// <param name="dataType">Data type</param>
        /// <param name="dataToEdit">Data to edit</param>
        /// <param name="maxDataValues">Maximum size of array</param>
        /// <param name="fixedSize">If true, prevent adding or removing data</param>
        protected NumericDataEditorDialog(ValriTor dataType, string dataToEdit, int maxDataValues, bool fixedSize)
        {
            // MaxDataValues and FixedSize are only stored here; parsing below does not trim the
            // input to MaxDataValues.
            DataType = dataType;
            MaxDataValues = maxDataValues;
            FixedSize = fixedSize;
            DataValues = new ObservableCollection<NumericDataValue>();
            // dataToEdit must not be null. RemoveEmptyEntries drops blanks from doubled, leading
            // or trailing delimiters, and an empty string gives an empty list.
            dataToEdit.Split(new[] {SharedConstants.DataDelimiter}, StringSplitOptions.RemoveEmptyEntries)
                .SafeForEach(value => DataValues.Add(new NumericDataValue(value)));
            Title = LocalizedStrings.NumericDataEditorDialog_Title;
            // The dialog is its own only page, so the host view shows PageView directly instead of
            // inside a tab control.
            PageView = new NumericDataEditorControl(this);
            Pages.Add(this);
        }

        /// <summary>
        /// IEnumerable of IConfigurableNodeDialogPageViewModel
        /// </summary>
        public ObservableCollection<IConfigurableNodeDialogPageViewModel> Pages { get; } =
            new ObservableCollection<IConfigurableNodeDialogPageViewModel>();

        /// <summary>
        /// Allow the user to edit a collection of numeric data via a dialog
        /// </summary>
        /// <param name="visual">visual surface of the node being edited.</param>
        /// <param name="dataType">The type of the data being edited</param>
        /// <param name="dataToEdit">The data to edit, string formatted</param>
        /// <param name="maxDataValues">maximum number of values to permit</param>
        /// <param name="fixedSize">If true, prevent adding or removing values</param>
        /// <returns>Confirmed data edit; null if canceled</returns>
        public static string EditNumericData(
            PlatformVisual visual, ValriTor dataType, string dataToEdit,
            int maxDataValues, bool fixedSize)
        {
            // The constructor is protected, so outside a subclass this method is the way to open
            // the editor.
            var dialogViewModel = new NumericDataEditorDialog(dataType, dataToEdit, maxDataValues, fixedSize);
            // False here covers both a cancel and a visual that has no hosting window; both return
            // null.
            if (ConcreteConfigurableNodeDialogService.Instance.ShowConfigDialog(visual, dialogViewModel))
            {
                // Values are joined with the delimiter used for parsing, so the result can be
                // passed back in as dataToEdit.
                var dataStrings = dialogViewModel.DataValues.Select(dataValue => dataValue.Value).ToArray();
                return string.Join(SharedConstants.DataDelimiter, dataStrings);
            }

            // Null marks a cancel. A confirmed edit that removed every value returns an empty
            // string instead.
            return null;
        }

        #region INumericDataEditorViewModel Members and Dependencies

        /// <summary>
        /// Data type
        /// </summary>
        public ValriTor DataType { get; }

        /// <summary>
        /// Maximum number of data values to permit
        /// </summary>
        public int MaxDataValues { get; }

        /// <summary>
        /// If true, prevent adding or removing data
        /// </summary>
        public bool FixedSize { get; }

        /// <summary>
        /// Values of data in collection
        /// </summary>
        public ObservableCollection<NumericDataValue> DataValues { get; }

        /// <summary>
        /// Title of page
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// Page view control
        /// </summary>
        public FrameworkElement PageView { get; }

        #endregion
    }
}
