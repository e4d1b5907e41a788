// Stand-in for the Windows API Code Pack's common file dialogs (WindowsAPICodePack-Shell, not served): the dialog is
// WPF's Microsoft.Win32 open or save dialog. The shell dialog's extra controls (a dialog button) are kept but not
// shown, as the Win32 dialog has no place for them; a folder picker lets the user choose a file and takes its folder.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>How a common file dialog was closed.</summary>
    public enum CommonFileDialogResult
    {
        /// <summary>The dialog was not shown.</summary>
        None = 0,

        /// <summary>The user accepted a choice.</summary>
        Ok = 1,

        /// <summary>The user cancelled.</summary>
        Cancel = 2
    }

    /// <summary>A file type filter of a dialog: a label and its extensions.</summary>
    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter()
        {
        }

        /// <param name="displayName">The label.</param>
        /// <param name="extensionList">The extensions, separated by commas or semicolons.</param>
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            DisplayName = displayName;
            foreach (string extension in extensionList.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Extensions.Add(extension.Trim().TrimStart('*', '.'));
            }
        }

        public string DisplayName { get; set; }

        public Collection<string> Extensions { get; } = new Collection<string>();

        /// <summary>Gets the filter in the Win32 dialog's form, "label|*.a;*.b".</summary>
        internal string ToWin32Filter()
        {
            IEnumerable<string> patterns = Extensions.Select(e => e == "*" || e.Length == 0 ? "*.*" : "*." + e);
            return DisplayName + "|" + string.Join(";", patterns);
        }
    }

    /// <summary>The filters of a dialog.</summary>
    public class CommonFileDialogFilterCollection : Collection<CommonFileDialogFilter>
    {
    }

    /// <summary>The extra controls of a dialog.</summary>
    public class CommonFileDialogControlCollection<T> : Collection<T>
        where T : CommonFileDialogControl
    {
        private readonly CommonFileDialog _dialog;

        internal CommonFileDialogControlCollection(CommonFileDialog dialog)
        {
            _dialog = dialog;
        }

        protected override void InsertItem(int index, T item)
        {
            item.HostingDialog = _dialog;
            base.InsertItem(index, item);
        }
    }

    /// <summary>A file dialog shown through WPF's Win32 dialogs.</summary>
    public abstract class CommonFileDialog : IDisposable
    {
        private readonly List<string> _fileNames = new List<string>();
        private Microsoft.Win32.FileDialog _shownDialog;

        protected CommonFileDialog()
        {
            Controls = new CommonFileDialogControlCollection<CommonFileDialogControl>(this);
        }

        /// <summary>Occurs when the user accepts a choice; cancelling it keeps the dialog open.</summary>
        public event CancelEventHandler FileOk;

        public string Title { get; set; }

        public string InitialDirectory { get; set; }

        public string DefaultExtension { get; set; }

        public bool RestoreDirectory { get; set; }

        public bool EnsurePathExists { get; set; }

        public bool EnsureFileExists { get; set; }

        public bool EnsureValidNames { get; set; }

        /// <summary>Gets or sets the label of the accept button (the Win32 dialog keeps its own).</summary>
        public string OkButtonLabel { get; set; }

        public CommonFileDialogFilterCollection Filters { get; } = new CommonFileDialogFilterCollection();

        public CommonFileDialogControlCollection<CommonFileDialogControl> Controls { get; }

        /// <summary>Gets the chosen file (or folder).</summary>
        public string FileName => _fileNames.FirstOrDefault();

        /// <summary>Gets the chosen files (or folders).</summary>
        public IEnumerable<string> FileNames => _fileNames;

        public CommonFileDialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public CommonFileDialogResult ShowDialog(Window owner)
        {
            _fileNames.Clear();
            Microsoft.Win32.FileDialog dialog = CreateWin32Dialog();
            dialog.Title = Title ?? string.Empty;
            dialog.InitialDirectory = InitialDirectory ?? string.Empty;
            dialog.DefaultExt = DefaultExtension ?? string.Empty;
            dialog.RestoreDirectory = RestoreDirectory;
            dialog.CheckPathExists = EnsurePathExists;
            dialog.CheckFileExists = EnsureFileExists;
            dialog.ValidateNames = EnsureValidNames;
            dialog.Filter = string.Join("|", Filters.Select(f => f.ToWin32Filter()));
            dialog.FileOk += (s, e) =>
            {
                _fileNames.Clear();
                _fileNames.AddRange(ChosenNames(dialog));
                FileOk?.Invoke(this, e);
            };

            _shownDialog = dialog;
            try
            {
                bool? result = owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog();
                return result == true ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
            }
            finally
            {
                _shownDialog = null;
            }
        }

        /// <summary>Gets the chosen names.</summary>
        public string[] GetFileNames()
        {
            return _fileNames.ToArray();
        }

        /// <summary>Gets the folder the dialog shows (that of the chosen name, else the initial folder).</summary>
        public string GetFolder()
        {
            string name = _shownDialog?.FileName ?? FileName;
            return string.IsNullOrEmpty(name) ? InitialDirectory : Path.GetDirectoryName(name);
        }

        /// <summary>Closes the dialog (the Win32 dialog closes only through its own buttons).</summary>
        public void Close()
        {
        }

        public void Dispose()
        {
        }

        internal abstract Microsoft.Win32.FileDialog CreateWin32Dialog();

        internal virtual IEnumerable<string> ChosenNames(Microsoft.Win32.FileDialog dialog)
        {
            return dialog.FileNames;
        }
    }

    /// <summary>An open dialog; as a folder picker it gives the folder of the chosen file.</summary>
    public class CommonOpenFileDialog : CommonFileDialog
    {
        public bool IsFolderPicker { get; set; }

        public bool Multiselect { get; set; }

        internal override Microsoft.Win32.FileDialog CreateWin32Dialog()
        {
            return new Microsoft.Win32.OpenFileDialog { Multiselect = Multiselect };
        }

        internal override IEnumerable<string> ChosenNames(Microsoft.Win32.FileDialog dialog)
        {
            return IsFolderPicker ? dialog.FileNames.Select(Path.GetDirectoryName).Distinct() : dialog.FileNames;
        }
    }

    /// <summary>A save dialog.</summary>
    public class CommonSaveFileDialog : CommonFileDialog
    {
        internal override Microsoft.Win32.FileDialog CreateWin32Dialog()
        {
            return new Microsoft.Win32.SaveFileDialog { OverwritePrompt = true };
        }
    }
}

namespace Microsoft.WindowsAPICodePack.Dialogs.Controls
{
    /// <summary>An extra control of a common file dialog.</summary>
    public abstract class CommonFileDialogControl
    {
        /// <summary>Gets the dialog the control was added to.</summary>
        public object HostingDialog { get; internal set; }

        public string Text { get; set; }
    }

    /// <summary>An extra button of a common file dialog.</summary>
    public class CommonFileDialogButton : CommonFileDialogControl
    {
        public bool IsProminent { get; set; }

        public event EventHandler Click;

        /// <summary>Raises <see cref="Click"/>.</summary>
        internal void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.WindowsAPICodePack.Shell
{
    /// <summary>A shell library (.library-ms): a set of folders with one to save into.</summary>
    public sealed class ShellLibrary : IDisposable
    {
        private ShellLibrary(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Gets the library's save folder: the known folder of the same name under the user's profile
        /// (Documents, Music, Pictures, Videos), else the profile itself.
        /// </summary>
        public string DefaultSaveFolder
        {
            get
            {
                string profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                string folder = Path.Combine(profile, Name);
                return Directory.Exists(folder) ? folder : profile;
            }
        }

        public static ShellLibrary Load(string libraryName, bool isReadOnly)
        {
            return new ShellLibrary(libraryName);
        }

        public void Dispose()
        {
        }
    }
}
