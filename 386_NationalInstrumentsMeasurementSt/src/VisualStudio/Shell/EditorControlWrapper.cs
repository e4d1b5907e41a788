/*
 * Provides a concrete EditorControl whose abstract members only return or record values held in
 * fields. It shows no user interface of its own, so the base class's file, save and reload steps
 * can run against it. The base class passes load and save names to it, and reports its caught
 * exceptions here.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    internal class EditorControlWrapper : NationalInstruments.MeasurementStudio.VisualStudio.Shell.EditorControl
    {
        private bool _isDirty = false;
        private Guid _classId = Guid.Empty;
        private string _formatList = string.Empty;
        /// <summary>
        /// HandleException overwrites this, _suggestion and _errorType each time, so only the
        /// latest failure the base class caught is kept.
        /// </summary>
        private Exception _exception;
        /// <summary>
        /// This field is separate from the base class's private _fileName. It holds the last name
        /// passed to LoadFile or SaveFile.
        /// </summary>
        private string _fileName = string.Empty;
        private ErrorType _errorType;
        private string _suggestion = string.Empty;
        private bool _canSave = true;

        public EditorControlWrapper(IServiceProvider serviceProvider, string extension)
            : base(serviceProvider, extension)
        {
        }

        protected override bool IsDirty
        {
            get { return _isDirty; }
        }

        protected override Guid ClassId
        {
            get { return _classId; }
        }

        protected override string FormatList
        {
            get { return _formatList; }
        }

        protected override void LoadFile(string fileName)
        {
            _fileName = fileName;
        }

        protected override void SaveFile(string fileName)
        {
            _fileName = fileName;
        }

        protected override void HandleException(Exception exception, string suggestion, ErrorType errorType)
        {
            _exception = exception;
            _suggestion = suggestion;
            _errorType = errorType;
        }

        protected override bool CanSave()
        {
            // When this is false, the base class's SaveData sets saveCanceled to 1 and returns
            // S_OK without asking the shell to write the file.
            return _canSave;
        }
    }
}
