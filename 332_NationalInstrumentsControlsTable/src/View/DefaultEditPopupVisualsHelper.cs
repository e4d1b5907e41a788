using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SCT.Resources;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Provides default implementations of <see cref="IEditPopupVisualsHelper"/> methods.
    /// </summary>
    [System.Obsolete("Override SctDataGridBehavior.CreateCellPopup() instead. (10/31/2016)", error: true)]
    public class DefaultEditPopupVisualsHelper : IEditPopupVisualsHelper
    {
        /// <summary>
        /// Gets the <see cref="ResourceDictionary"/> containing the NI Theme styles
        /// that this <see cref="DefaultEditPopupVisualsHelper"/> uses.
        /// </summary>
        protected ResourceDictionary Resources { get; private set; }

        /// <summary>
        /// Creates an instance of the <see cref="DefaultEditPopupVisualsHelper"/> class.
        /// </summary>
        public DefaultEditPopupVisualsHelper()
        {
            // Add the NI Theme Colors and Edit Popup Styles to the resource dictionary
            Resources = new ResourceDictionary();
            // Both dictionaries are loaded by pack URI when the object is built, so the assemblies
            // holding them must be loadable then. The brush properties below look up keys that are
            // expected to come from these files.
            Resources.MergedDictionaries.Add(new ResourceDictionary()
            { Source = new Uri("pack://application:,,,/NationalInstruments.Core;component/Themes/Colors.xaml") });
            Resources.MergedDictionaries.Add(new ResourceDictionary()
            { Source = new Uri("pack://application:,,,/NationalInstruments.SCT;component/Themes/EditPopupStyles.xaml") });
        }

        /// <summary>
        /// Creates the default edit popup control that is displayed when editing a <see cref="ICell"/>.
        /// </summary>
        /// <param name="writeValue">A callback that writes a new value to the edit control.</param>
        /// <param name="readValue">A callback that when invoked, retrieves whatever value is found in the edit control.</param>
        /// <returns>A <see cref="FrameworkElement"/> that is used to edit a <see cref="ICell"/>.</returns>
        public static FrameworkElement CreateDefaultEditPopupControl(out Action<object> writeValue, out Func<object> readValue)
        {
            var displayText = new TextBox { Margin = new Thickness(5) };
            // A null value shows as empty text rather than throwing. The reader hands back the raw
            // text string, so a caller gets a string whatever type it wrote.
            writeValue = x => displayText.Text = x == null ? string.Empty : x.ToString();
            readValue = () => displayText.Text;
            return displayText;
        }

        /// <summary>
        /// Gets the text brush color.
        /// </summary>
        public virtual Brush EditPopupTextColor => Resources["NIBlackBrush"] as Brush;

        /// <summary>
        /// Gets the brush used to create the dotted border around the edited cell.
        /// </summary>
        public virtual Brush EditPopupBorder => Resources["NIHighlightBrush"] as Brush;

        /// <summary>
        /// Gets the background color.
        /// </summary>
        public virtual Brush EditPopupBackground => Resources["NICoolWhiteBrush"] as Brush;

        /// <summary>
        /// Gets the number of rows a string list begins scrolling at instead of expanding.
        /// </summary>
        public int StringListScrollThreshold => 20;

        /// <summary>
        /// Creates buttons for the edit popup.
        /// </summary>
        /// <param name="content">The content of the button.</param>
        /// <returns>An instance of button.</returns>
        public virtual Button CreateEditPopupDialogButton(object content)
        {
            // Each call makes a new button. The popup adds its own click and key handlers to the
            // button it gets back.
            return new Button
            {
                Content = content,
                Margin = new Thickness(5)
            };
        }

        /// <summary>
        /// Creates a radio button for the edit popup.
        /// </summary>
        /// <param name="content">The content of the radio button.</param>
        /// <returns>An instance of a radio button.</returns>
        public virtual RadioButton CreateEditPopupRadioButton(object content)
        {
            return new RadioButton
            {
                Content = content,
                Margin = new Thickness(5)
            };
        }

        /// <summary>
        /// Creates the edit popup control that is displayed when editing a cell.
        /// </summary>
        /// <param name="column">The <see cref="DataGridColumn"/> that is associated with the cell that was selected.</param>
        /// <param name="writeValue">A callback that writes a new value to the edit control.</param>
        /// <param name="readValue">A callback that when invoked, retrieves whatever value is found in the edit control.</param>
        /// <returns>A <see cref="FrameworkElement"/> that is used to edit a cell.</returns>
        public virtual FrameworkElement CreateEditPopupControl(IDataColumn column, out Action<object> writeValue, out Func<object> readValue)
        {
            // With no control, both callbacks are null as well. EditPopup then shows nothing,
            // because it checks only the returned control.
            writeValue = null;
            readValue = null;
            return null;
        }

        /// <summary>
        /// Creates the edit control that is displayed for editing the column header.
        /// </summary>
        /// <param name="column">The <see cref="DataGridColumn"/> that is associated with the column being edited.</param>
        /// <param name="closePopup">A function to invoke that will close the column edit popup.</param>
        /// <returns>A <see cref="FrameworkElement"/> that is used to edit a column header.</returns>
        public virtual FrameworkElement CreateEditPopupColumnHeaderControl(IDataColumn column, Action closePopup)
        {
            // Returning null means there is no column header editor.
            return null;
        }
    }
}
