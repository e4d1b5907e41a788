using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using System.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Numeric cell popup control which works with data in the form of
    /// INotifyValueChanged with INumericValueInformation
    /// </summary>
    public class TableDataNumericPopup<T> : CellPopup where T : IComparable, IEquatable<T>
    {
        private bool _shouldCommit = true;

        /// <summary>
        /// Constructs a TableDataNumericPopup. You must call Edit to activate the popup.
        /// Will respond to changes in the IScalableConfigurationTable's HighlightedRect
        /// and set the popup to the dimensions of those.
        /// </summary>
        /// <param name="table">Table that is in edit mode</param>
        /// <param name="cell">Cell which is being edited</param>
        public TableDataNumericPopup(IScalableConfigurationTable table, ICell cell)
            : base(table, cell)
        {
            // The style is null when no Application exists, and FindResource throws if the key is
            // missing.
            NumericTextBoxStyle = (Style)Application.Current?.FindResource(SctResourceKey.SctNumericTextBoxStyle);
        }

        /// <summary>
        /// Gets or sets the style of the numeric text box the popup creates
        /// </summary>
        public Style NumericTextBoxStyle { get; set; }

        /// <summary>
        /// Gets or sets the text alignment style of the numeric textbox the popup creates
        /// </summary>
        /// <remarks>
        /// This is here because the default sct style for NumericTextBox has right alignment, but normal strings need to be left aligned.
        /// </remarks>
        public TextAlignment NumericTextBoxStyleTextAlignment { get; set; }

        /// <summary>
        /// Gets the an instance of the numeric textbox this popup is using
        /// </summary>
        public SctNumericTextBox<T> NumericTextBox { get; private set; }

        /// <summary>
        /// Gets the text box within the NumericTextBox used for text entry
        /// </summary>
        public TextBox TextBox { get; private set; }

        /// <summary>
        /// Indicates whether the textbox is ready for input
        /// </summary>
        public bool IsReadyForInput { get; private set; }

        /// <summary>
        /// Indicates whether the popup is closed
        /// </summary>
        public bool IsFinished { get; private set; }

        /// <summary>
        /// Returns a value indicating whether the cell's data can be edited using this type of editor
        /// </summary>
        public static bool IsEditorFor(ICell cell)
        {
            return cell.IsEditable && cell.Value is ITableDataNumericValue<T>;
        }

        /// <summary>
        /// Open the popup for editing
        /// </summary>
        public override void Edit()
        {
            NumericTextBox = new SctNumericTextBox<T>
            {
                InteractionMode = NumericTextBoxInteractionModes.TextInput,
                SelectOnFocus = true,
                Style = NumericTextBoxStyle,
                TextAlignment = NumericTextBoxStyleTextAlignment
            };

            Child = NumericTextBox;
            IsOpen = true;
            SetPositionOverCell(0);
            SetSizeOverCell(NumericTextBox);

            // The value, range and formatter are filled in at Input priority after the popup has
            // opened, so the box has its template and can take focus first.
            var focusInvokeOp = Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
            {
                NumericTextBox.Focus();
                var data = (ITableDataNumericValue<T>)Cell.Value;
                NumericTextBox.ValueFormatter = (ValueFormatter)data.ValueFormatter;
                NumericTextBox.Value = data.Value;

                NumericTextBox.Range = new Range<T>(data.MinimumValue, data.MaximumValue);

                NumericUnitDescription.SetAnnotation(NumericTextBox, data.FormattedUnits);
            }));
            focusInvokeOp.IgnoreAwait();

            // The inner TextBox exists only once the template has been applied, so it is searched
            // for on each layout pass until it is found, and then set up only once.
            NumericTextBox.LayoutUpdated += (sender, e) =>
            {
                if (TextBox != null)
                {
                    return;
                }

                TextBox = NumericTextBox.FindVisualChild<TextBox>();
                if (TextBox == null)
                {
                    return;
                }

                SetupTextBoxForEditing();
            };

            NumericTextBox.Committed += (sender, args) => { IsOpen = false; };

            MonitorKeyDownEvent();
            MonitorClosedEvent();
        }

        private void SetupTextBoxForEditing()
        {
            TextBox.SelectAll();

            var textBoxMouseCaptureHandler = new PopupMouseCaptureHandler(this)
            {
                CommitAction = () => NumericTextBox.Commit()
            };
            textBoxMouseCaptureHandler.CaptureMouseForTextBox(TextBox);

            TextBox.KeyDown += (_, args) =>
            {
                if (args.Key != Key.Escape)
                {
                    return;
                }

                // Escape closes without committing; the Closed handler reads this flag.
                _shouldCommit = false;
                IsOpen = false;
            };
            IsReadyForInput = true;
        }

        /// <summary>
        /// Closes the popup without committing the value
        /// </summary>
        public override void Cancel()
        {
            _shouldCommit = false;
            base.Cancel();
        }

        private void MonitorKeyDownEvent()
        {
            KeyDown += (_, args) =>
            {
                if (args.Key == Key.Enter || args.Key == Key.Tab)
                {
                    // The flag is set back to true so that Enter or Tab commits even after an
                    // earlier Escape or Cancel.
                    _shouldCommit = true;
                    IsOpen = false;
                    ClosedKey = args.Key;
                }
            };
        }

        private void MonitorClosedEvent()
        {
            Closed += (sender, args) =>
            {
                if (_shouldCommit)
                {
                    try
                    {
                        // This writes through Cell.Value, so a header cell sets the whole group
                        // and a body cell sets every row that was selected.
                        Cell.Value = new TableDataSimpleNumericValue<T>(NumericTextBox.Value);
                    }
                    catch (FormatException)
                    {
                        // A value in an invalid format is discarded.
                    }
                }
                IsFinished = true;
            };
        }
    }
}
