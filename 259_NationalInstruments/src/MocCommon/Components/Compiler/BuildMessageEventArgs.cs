using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Specifies a build stage to be done, in the order specified.
    /// </summary>
    public sealed class BuildStage
    {
        /// <summary>
        /// Gets the name of the stage.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildStage"/> class.
        /// </summary>
        /// <param name="name">Specifies the name of the stage.</param>
        public BuildStage(string name)
        {
            // The name is stored unchanged; BuildStageChangedEventArgs prefixes it with "Starting
            // " for its description.
            Name = name;
        }
    }

    /// <summary>
    /// Specifies a build message (which might consist of multiple lines of text).
    /// </summary>
    public sealed class BuildMessage
    {
        /// <summary>
        /// Gets the fully qualified name of the file containing the message.
        /// </summary>
        public QualifiedName SourceFileName { get; }

        /// <summary>
        /// Gets the message structure to be shown by the build tool.
        /// </summary>
        public IMessage Message { get; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildMessage"/> class.
        /// </summary>
        /// <param name="sourceFileName">Specifies the file name associated with the message.</param>
        /// <param name="message">Specifies the message itself.</param>
        public BuildMessage(QualifiedName sourceFileName, IMessage message)
        {
            SourceFileName = sourceFileName;
            Message = message;
        }
    }

    /// <summary>
    /// Specifies build event arguments sent by the build events.
    /// </summary>
    public class BuildEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the current build status.
        /// </summary>
        public BuildStatus Status { get; }

        /// <summary>
        /// Gets the timestamp when this event occurred.
        /// </summary>
        public DateTime Timestamp { get; }

        /// <summary>
        /// Gets or sets a description of the build event.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildEventArgs"/> class.
        /// </summary>
        /// <param name="status">Indicates the build status.</param>
        public BuildEventArgs(BuildStatus status)
        {
            Status = status;
            // The timestamp uses local time when the arguments are created, not when a handler
            // receives them.
            Timestamp = DateTime.Now;
            Description = string.Empty;
        }
    }

    /// <summary>
    /// Specifies build event arguments sent by the BuildStageChanged event.
    /// </summary>
    public sealed class BuildStageChangedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// Gets the new build stage.
        /// </summary>
        public BuildStage NewStage { get; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildStageChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newStage">Specifies the build stage the component build consists of.</param>
        public BuildStageChangedEventArgs(BuildStage newStage)
            : base(BuildStatus.InProgress)
        {
            // The description is built from the stage name, for example a stage named "Building"
            // gives "Starting Building"; a null stage throws here.
            this.Description = "Starting " + newStage.Name;

            NewStage = newStage;
        }
    }

    /// <summary>
    /// Specifies build event arguments sent by the BuildMessagesReported event.
    /// </summary>
    public class BuildMessagesReportedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// Gets the set of messages reported by the build.
        /// </summary>
        public IEnumerable<BuildMessage> Messages { get; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildMessagesReportedEventArgs"/> class.
        /// </summary>
        /// <param name="messages">Specifies the collection of warning and error messages.</param>
        public BuildMessagesReportedEventArgs(IEnumerable<BuildMessage> messages)
            : base(BuildStatus.InProgress)
        {
            // The messages sequence is stored as given without copying, so a lazy sequence is
            // evaluated each time it is enumerated.
            this.Messages = messages;
        }
    }

    /// <summary>
    /// Specifies build event arguments sent by the BuildCompleted event.
    /// </summary>
    public class BuildCompletedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// Gets the set of messages reported by the build.
        /// </summary>
        public IEnumerable<BuildMessage> Messages { get; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="status">Specifies the completion status.</param>
        /// <param name="messages">Specifies a set of messages encountered during the build.</param>
        public BuildCompletedEventArgs(BuildStatus status, IEnumerable<BuildMessage> messages)
            : base(status)
        {
            // The status comes from the caller here, unlike stage and message events which are
            // always InProgress.
            this.Messages = messages;
        }
    }

    /// <summary>
    /// Specifies build stage constants.
    /// </summary>
    public static class BuildStageConstants
    {
        /// <summary>
        /// Specifies the prefix used for build stages.
        /// </summary>
        public readonly static string BuildStagePrefix = LocalizationHelpers.NotLocalized("BuildStage:");

        /// <summary>
        /// Specifies the name for the general building stage.
        /// </summary>
        public readonly static string GeneralBuildingStageName = LocalizationHelpers.NotLocalized("Building");
    }
}
