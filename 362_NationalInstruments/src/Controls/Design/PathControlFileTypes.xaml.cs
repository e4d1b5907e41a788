/*
 * Dialog for choosing which of two filter patterns, *.txt and *.csv, apply to one or more path
 * controls. The caller feeds each selected element's current filter string to MergeFileType. Each
 * check box then ends up true or false when all elements agree, and null (indeterminate) when they
 * differ; the window binds to itself to show those states. After the window closes, the caller
 * checks Canceled and passes each element's filter to ApplyFileTypes. That method keeps or removes
 * each pattern by its check box state, and keeps the element's own choice where the box is still
 * null.
 */
using System;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using NationalInstruments.SourceModel;
 
namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Interaction logic for PathControlFileTypes.xaml
    /// </summary>
    public partial class PathControlFileTypes : BaseWindow, INotifyPropertyChanged
    {
        #region Data

        /// <summary>
        /// Null means the merged elements disagreed and no choice has been made since.
        /// </summary>
        private bool? _dotTxtFileType;
        private bool? _dotCsvFileType;
        private bool _canceled = false;
        /// <summary>
        /// Stays true until the first MergeFileType call, which sets the boxes outright instead of
        /// comparing against them.
        /// </summary>
        private bool _first = true;

        #endregion

        #region UI Access

        /// <summary>
        /// Only boxes that are exactly true count, since null and false both drop the pattern;
        /// *.txt always comes before *.csv, separated by a semicolon.
        /// </summary>
        public string FileTypes
        {
            get
            {
                string fileTypes = string.Empty;
                if (DotTxtFileType == true)
                {
                    fileTypes += "*.txt";
                }

                if (DotCsvFileType == true)
                {
                    if (fileTypes.Length > 0)
                    {
                        fileTypes += ";";
                    }
                    fileTypes += "*.csv";
                }
                return fileTypes;
            }
        }

        public bool? DotTxtFileType
        {
            get
            {
                return _dotTxtFileType;
            }
            set
            {
                this._dotTxtFileType = value;
                // Raising the change lets the bound check box refresh when code, such as Select
                // All, sets the value.
                this.NotifyPropertyChanged("DotTxtFileType");
            }
        }

        public bool? DotCsvFileType
        {
            get
            {
                return this._dotCsvFileType;
            }
            set
            {
                this._dotCsvFileType = value;
                this.NotifyPropertyChanged("DotCsvFileType");
            }
        }

        /// <summary>
        /// True only after Cancel was clicked; closing the window any other way leaves it false.
        /// </summary>
        public bool Canceled
        {
            get
            {
                return _canceled;
            }
        }
        #endregion

        #region Behaviors

        /// <summary>
        /// Constructor.
        /// </summary>
        public PathControlFileTypes()
        {
            this.InitializeComponent();
            // The XAML bindings resolve against this window's own properties.
            DataContext = this;
        }

        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            // On click of OK button, just commit tentative changes
            _canceled = false; // dismiss rollback requirement just in time
            Close();
        }

        /// <summary>
        /// Cancel the filetype selection.
        /// </summary>
        /// <param name="sender">The object invoking this method.</param>
        /// <param name="e">The parameters to this method.</param>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // On click of Cancel button, just request to rollback tentative changes
            _canceled = true; // request rollback
            Close();
        }

        /// <summary>
        /// Select all ui configurations.
        /// </summary>
        /// <param name="sender">The object invoking this method.</param>
        /// <param name="e">The parameters to this method.</param>
        private void OnSelectAllClick(object sender, RoutedEventArgs e)
        {
            DotTxtFileType = true;
            DotCsvFileType = true;
        }

        /// <summary>
        /// Deselect all ui configurations.
        /// </summary>
        /// <param name="sender">The object invoking this method.</param>
        /// <param name="e">The parameters to this method.</param>
        private void OnDeselectAllClick(object sender, RoutedEventArgs e)
        {
            DotTxtFileType = false;
            DotCsvFileType = false;
        }

        /// <summary>
        /// Presets the original values.
        /// </summary>
        /// <param name="fileType">Merges file types.</param>
        public void MergeFileType(string fileType)
        {
            bool dotTxt = false;
            bool dotCsv = false;

            // A null filter string counts as having neither pattern.
            if (null != fileType)
            {
                string[] extensions = fileType.Split(';');
                for (int i = 0; i < extensions.Length; i++)
                {
                    // Matching is exact and ordinal, so entries such as "*.TXT", or " *.csv" with
                    // a leading space, are ignored.
                    if (String.CompareOrdinal(extensions[i], "*.txt") == 0)
                    {
                        dotTxt = true;
                    }
                    else if (String.CompareOrdinal(extensions[i], "*.csv") == 0)
                    {
                        dotCsv = true;
                    }
                }
            }

            if (this._first)
            {
                this.DotTxtFileType = dotTxt;
                this.DotCsvFileType = dotCsv;
                this._first = false;
            }
            else
            {
                // A box that already disagreed stays null, because null never equals a bool here.
                // Example: merging "*.txt" then "*.txt;*.csv" leaves txt true and csv null.
                this.DotTxtFileType = (this.DotTxtFileType == dotTxt) ? this.DotTxtFileType : null;
                this.DotCsvFileType = (this.DotCsvFileType == dotCsv) ? this.DotCsvFileType : null;
            }
        }

        /// <summary>
        /// Applys the ui configurations.
        /// </summary>
        public string ApplyFileTypes(string fileType)
        {
            string fileTypes = string.Empty;

            //if PCFileType is null, it should extend to the specified corefileType
            bool dotTxt = false;
            bool dotCsv = false;
            if (null != fileType)
            {
                string[] extensions = fileType.Split(';');
                for (int i = 0; i < extensions.Length; i++)
                {
                    if (String.CompareOrdinal(extensions[i], "*.txt") == 0)
                    {
                        dotTxt = true;
                    }
                    else if (String.CompareOrdinal(extensions[i], "*.csv") == 0)
                    {
                        dotCsv = true;
                    }
                }
            }

            // A true box always adds the pattern, false always removes it, and null keeps what the
            // element had. Continuing the example, applying txt true and csv null to "*.txt" gives
            // "*.txt", and to "*.txt;*.csv" gives "*.txt;*.csv".
            if (DotTxtFileType == true || (DotTxtFileType == null && dotTxt == true))
            {
                fileTypes += "*.txt";
            }

            if (DotCsvFileType == true || (DotCsvFileType == null && dotCsv == true))
            {
                if (fileTypes.Length > 0)
                {
                    fileTypes += ";";
                }
                fileTypes += "*.csv";
            }
            return fileTypes;
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached; the name passed must match
        /// the bound property's name for the binding to refresh.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
