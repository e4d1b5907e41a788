using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using Microsoft.Win32;
using System.IO;
using NationalInstruments.Core.IO;
using NationalInstruments.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Local helper class that handles finding and executing diagnostic commands.
    /// </summary>
    public class CommandPromptHelper
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="host">Composition Host</param>
        public CommandPromptHelper(ICompositionHost host)
        {
            host.SatisfyImportsOnce(this);
        }

        /// <summary>
        /// Gets the collection of all instances of the DiagnosticCommand.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IDiagnosticCommand>> Commands { get; set; }

        /// <summary>
        /// Method that executes the DiagnosticCommand with the specified
        /// name.
        /// </summary>
        /// <param name="command">The name of the Diagnostic Command</param>
        /// <param name="args">The arguments passed to the command</param>
        /// <returns>Command text to be displayed to the user upon execution of the command.</returns>
        public string Execute(string command, IEnumerable<string> args)
        {
            // Each Lazy is realized while searching, so every command ahead of the match is
            // constructed; names compare case-sensitively and the first match wins if two commands
            // share a name.
            var diagCommand = Commands.FirstOrDefault(cmd => cmd.Value.Name == command);
            if (diagCommand != null)
            {
                // The argument sequence is copied to an array once here, so a lazily built
                // sequence is enumerated only at this point.
                return diagCommand.Value.Execute(args.ToArray());
            }

            // An unknown name is reported as text rather than thrown, so the prompt stays usable.
            return "Command not found.";
        }
    }

    /// <summary>
    /// Toggles shell script recording and saves the recording to a file when it is stopped.
    /// </summary>
    [Export(typeof (IDiagnosticCommand))]
    public class RecordCommand : SimpleDiagnosticCommand
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public RecordCommand() : base("record", "Start a shell script recording")
        {
        }

        /// <inheritdoc />
        public override string Execute(string[] args)
        {
            // The toggle runs first, so RecordEnabled read afterwards is the new state; false here
            // means this call just stopped a recording.
            ShellScripting.ToggleRecording(DocumentEditSite.GuessEditSite(Host));
            if (!ShellScripting.RecordEnabled)
            {
                // The save dialog appears only when a recording stops, never when one starts.
                var saveFileDialog = new SaveFileDialog {Filter = @"Text Files|*.txt"};
                var dialogResult = saveFileDialog.ShowDialog();

                // ShowDialog returns a nullable bool; null or false means the user cancelled and
                // nothing is written.
                if (dialogResult != null && dialogResult.Value)
                {
                    // FileMode.Create truncates an existing file, so a chosen file is overwritten
                    // rather than appended to.
                    using (var file = LongPathFile.Open(saveFileDialog.FileName, FileMode.Create))
                    {
                        // NOTE: do not dispose of last recording, keep for playback.
                        ShellScripting.LastRecording.Seek(0, SeekOrigin.Begin);
                        // The copy starts at the current position, hence the rewind above; the
                        // stream stays open so playback can reuse it.
                        ShellScripting.LastRecording.CopyTo(file);
                        file.Close();
                    }
                }
            }

            // The message reflects the state after the toggle, so a stop reads "Recording stopped"
            // whether or not a file was saved.
            return "Recording " + (ShellScripting.RecordEnabled ? "started" : "stopped");
        }
    }

    /// <summary>
    /// Plays back the last recording or a recording selected from a file.
    /// </summary>
    [Export(typeof (IDiagnosticCommand))]
    public class PlaybackCommand : SimpleDiagnosticCommand
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public PlaybackCommand() : base("playback", "playback a recording. add argument 'file' if you want to select a file, otherwise will just play last recroding.")
        {
        }

        /// <inheritdoc />
        public override string Execute(string[] args)
        {
            // Any first argument other than exactly "file" (case-sensitive) falls back to
            // replaying the last recording.
            if (args.Length == 0 || !args[0].Equals("file"))
            {
                // The activity is scheduled and not awaited, so this command returns before
                // playback has run.
                Host.GetSharedExportedValue<ScheduledActivityManager>()
                    .RunActivityAsync(new PlaybackActivity(Site.Host, ShellScripting.LastRecording))
                    .IgnoreAwait();
            }
            else
            {
                var fileDialog = new OpenFileDialog();
                var dialogResult = fileDialog.ShowDialog();
                if (dialogResult ?? false)
                {
                    // The file is copied into memory so the file handle can close before the
                    // asynchronous playback reads it.
                    var memStream = new MemoryStream();
                    using (var file = LongPathFile.Open(fileDialog.FileName, FileMode.Open))
                    {
                        // After this copy the memory stream's position sits at its end; playback
                        // receives it as is.
                        file.CopyTo(memStream);
                        file.Close();
                    }

                    Host.GetSharedExportedValue<ScheduledActivityManager>()
                        .RunActivityAsync(new PlaybackActivity(Site.Host, memStream))
                        .IgnoreAwait();

                }
            }

            // This text is returned as soon as playback is scheduled, not when it finishes.
            return "playback complete";
        }
    }

    /// <summary>
    /// Validates the current selection during a recording.
    /// </summary>
    [Export(typeof(IDiagnosticCommand))]
    public class ValidateCommand : SimpleDiagnosticCommand
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public ValidateCommand() : base("validate", "validate selection during a recording.")
        {
        }

        /// <inheritdoc />
        public override string Execute(string[] args)
        {
            // Checking selection is only meaningful while recording, so without one nothing is
            // done.
            if (ShellScripting.RecordEnabled)
            {
                ShellScripting.ValidateSelected(Site);
                return "success";
            }
            else
            {
                return "must start recording";
            }
        }
    }

    /// <summary>
    /// drop a view.
    /// </summary>
    [Export(typeof(IDiagnosticCommand))]
    public class DropCommand : SimpleDiagnosticCommand
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public DropCommand() : base("drop", "drop nodes on current active diagram. Pass 'all' to drop all, otherwise we will attempt to find palette element with given id.")
        {
        }

        /// <inheritdoc />
        public override string Execute(string[] args)
        {
            // No argument is treated the same as "all"; any other argument is not handled.
            if (args.Length == 0 || args[0] == "all")
            {
                DropAllNodesActivity.DropAllNodes(Host);
                // The drop is queued on the activity manager, so this reports a start, not
                // completion.
                return "started drop all";
            }

            return "not implemented";
        }
    }

    /// <summary>
    /// Drops all nodes on current active diagram.
    /// </summary>
    public class DropAllNodesActivity : EnumerableActivity
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        protected DropAllNodesActivity() : base(ActivityResourceAffinities.UIThread, AsyncTaskPriority.AboveNormal, "Drop All")
        {
        }

        /// <summary>
        /// Utility to start dropping all nodes.
        /// </summary>
        /// <param name="host"></param>
        public static void DropAllNodes(ICompositionHost host)
        {
            // The constructor is protected, so this static method is the only way the shown code
            // creates the activity.
            var activityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
            var task = new DropAllNodesActivity();
            // Host is set before enqueueing because DoWorkEnumerable needs it when the scheduler
            // runs the work.
            task.Host = host;
            activityManager.Enqueue(task);
        }

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        protected ICompositionHost Host { get; set; }

        /// <inheritdoc />
        public override bool IsValid()
        {
            // we dont have a timeout, and let user do what we wants.
            return true;
        }

        /// <inheritdoc />
        protected override IEnumerable<int> DoWorkEnumerable()
        {
            // Each yielded value lets the scheduler interleave other UI work between placements.
            return Host.CreateInstance<ShellScripter>().PlaceAllNodes();
        }
    }

    /// <summary>
    /// Highlights a command in the Diagram editor.
    /// </summary>
    [Export(typeof (IDiagnosticCommand))]
    public class HighlightCommand : SimpleDiagnosticCommand
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public HighlightCommand() : base("highlight", "highlight a command with given uniqueID.")
        {
        }

        /// <inheritdoc />
        public override string Execute(string[] args)
        {
            // Exactly one argument is required; zero or several both fall through to the else
            // branch.
            if (args.Length == 1)
            {
                var commandPalette = Site.CommandContentManager;
                var command = commandPalette.FindCommandFromIdentifier(args[0]);
                // An identifier with no matching command stops here before the hierarchy lookup
                // and highlight.
                if (command == null)
                {
                    return "could not find command";
                }

                var commandHierarchy = commandPalette.GetCommandHierarchy(command);
                // Labels are joined from top to bottom, for example "File > Save".
                var commandHierarchyText = string.Join(" > ", commandHierarchy.Select(item => item.LabelTitle));
                // A null second argument is passed to HighlightCommand.
                DocumentEditSite.GuessEditSite(Host).HighlightCommand(command, null);
                return "fired highlight: " + commandHierarchyText;
            }
            else
            {
                return "not implemented";
            }
        }
    }
}
