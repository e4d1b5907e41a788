/*
 * Plays the editor for plug-in tests by scripting the user. Each prompt, message or warning dialog
 * records its message in Dialogs and calls its callback at once, on the same call, with the next
 * queued answer. The string prompt also hands back TypedName. Images added to the project are kept
 * in Project by file name, and that dictionary also decides whether a name is unique. The
 * open-file dialog reports whatever PickedFile holds when it is read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.Plugins.ImageEditor.Tests
{
    /// <summary>
    /// The editor that loads the plug-in, as the tests play it: the user's answers to its dialogs are queued, the file
    /// the user picks is set, and the project keeps the files added to it. Other services are the helpers' stub's.
    /// </summary>
    internal sealed class TestHost : StubX3Localization, IX3Editor
    {
        /// <summary>
        /// Answers are used first in, first out, one per dialog shown. If the queue is empty,
        /// Queue.Dequeue throws InvalidOperationException, so a test must queue every answer it
        /// expects before it acts.
        /// </summary>
        public readonly Queue<IX3EditorDialogResponse> Answers = new Queue<IX3EditorDialogResponse>();
        public readonly List<string> Dialogs = new List<string>();
        public readonly Dictionary<string, byte[]> Project = new Dictionary<string, byte[]>();
        public string TypedName;
        public FileInfo PickedFile;

        IX3OpenFileDialog IX3Editor.CreateOpenFileDialog()
        {
            return new OpenDialog(this);
        }

        void IX3Editor.ShowStringPromptDialog(string message, string button0Text, string filterRegexPattern, string regexValidationErrorMessage,
            int stringMaxLength, string dialogTitle, string watermarkText, Action<IX3EditorDialogResponse, string> callback)
        {
            Dialogs.Add(message);
            // The callback runs before this method returns, so the plug-in's follow-up code runs
            // inside the call that showed the dialog.
            callback(Answers.Dequeue(), TypedName);
        }

        void IX3Editor.ShowMessageDialog(string message, string button0Text, string button1Text, string button2Text, Action<IX3EditorDialogResponse> callback)
        {
            Dialogs.Add(message);
            callback(Answers.Dequeue());
        }

        void IX3Editor.ShowWarningDialog(string message, string button0Text, string button1Text, string button2Text, Action<IX3EditorDialogResponse> callback)
        {
            Dialogs.Add(message);
            callback(Answers.Dequeue());
        }

        bool IX3Editor.ConvertAndAddImageToCurrentProject(string fileName, byte[] data, bool overwrite)
        {
            // The indexer replaces any earlier data under the same name whatever overwrite says,
            // and the add always reports success.
            Project[fileName] = data;
            return true;
        }

        bool IX3Editor.IsFileNameForProjectUnique(string fileName)
        {
            // A name is unique while nothing has been added under it. The default Dictionary
            // comparer is case-sensitive, so names that differ only in case count as unique.
            return !Project.ContainsKey(fileName);
        }

        private sealed class OpenDialog : IX3OpenFileDialog
        {
            private readonly TestHost _host;

            public OpenDialog(TestHost host)
            {
                _host = host;
            }

            public string InitialDirectory { get; set; }

            public bool Multiselect { get; set; }

            public string Filter { get; set; }

            /// <summary>
            /// This reads through to the host on every access, so a test may set PickedFile after
            /// the dialog is created.
            /// </summary>
            public FileInfo File { get { return _host.PickedFile; } }

            /// <summary>
            /// Always holds one element, which is null when no file is picked.
            /// </summary>
            public IEnumerable<FileInfo> Files { get { return new[] { _host.PickedFile }; } }

            public void ShowDialog(Action<bool> showDialogFinished)
            {
                // Finishes on the same call and reports true only when a file has been picked.
                showDialogFinished(_host.PickedFile != null);
            }
        }
    }
}
