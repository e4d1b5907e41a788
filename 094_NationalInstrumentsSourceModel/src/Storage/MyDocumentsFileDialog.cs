/*
 * Base window for the My Documents open and save dialogs. It holds Filter and InitialDirectory
 * until a derived dialog passes in its MyDocumentsFileControl through Initialize, and after that
 * it forwards changes straight to the control. The derived dialogs set Canceled and FullFileName,
 * and DoOK stores the control's current folder before closing.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;

namespace NationalInstruments.SourceModel.Storage
{
    public class MyDocumentsFileDialog : BaseWindow
    {
        private MyDocumentsFileControl _fileControl;
        private string _filter;
        private string _initialDirectory;

        /// <summary>
        /// Initializes a new instance of the <see cref="MyDocumentsFileDialog"/> class.
        /// </summary>
        protected MyDocumentsFileDialog()
        {
        }
        
        /// <summary>
        /// Canceled starts true, so closing the window any other way reports a cancel. An empty
        /// filter becomes "All Files|*.*", which gives the control one description and one pattern.
        /// </summary>
        protected void Initialize(MyDocumentsFileControl fileControl)
        {
            Canceled = true;
            _fileControl = fileControl;
            if (string.IsNullOrEmpty(Filter))
            {
                Filter = "All Files|*.*";
            }
            
            _fileControl.Filter = Filter;
            _fileControl.InitialDirectory = InitialDirectory;
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK", Justification = "TODO")]
        public void DoOK()
        {
            _fileControl.SaveSettings();
            Close();
        }

        public bool Canceled { get; protected set; }

        public string FullFileName { get; protected set; }

        /// <summary>
        /// Always holds exactly one element, FullFileName, which is null until a dialog accepts a
        /// name.
        /// </summary>
        public IEnumerable<string> Files
        {
            get
            {
                return new string[] { FullFileName };
            }
        }

        public string InitialDirectory
        {
            get { return _initialDirectory; }
            set
            {
                // Forwarded only when the value changes. The control reads InitialDirectory when
                // its template is applied, so a later value does not move a control already shown.
                if (_initialDirectory != value)
                {
                    _initialDirectory = value;
                    // Set only if _fileControl have been created
                    if (_fileControl != null)
                    {
                        _fileControl.InitialDirectory = _initialDirectory;
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multiselect", Justification = "TODO")]
        public bool Multiselect { get; set; }

        public string Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
                // Set only if _fileControl have been created
                if (_fileControl != null)
                {
                    _fileControl.Filter = _filter;
                }
            }
        }
    }
}
