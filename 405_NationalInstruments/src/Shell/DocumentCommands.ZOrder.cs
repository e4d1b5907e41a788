using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The z-order commands of the designers (written new by the design group; the edit controls run them through
    /// <see cref="NationalInstruments.Design.ZOrderHelper"/>).
    /// </summary>
    public static partial class DocumentCommands
    {
        /// <summary>Moves the selected elements in front of their siblings.</summary>
        public static readonly ICommandEx MoveToFront = new ShellRelayCommand { UniqueId = "Document.MoveToFront", LabelTitle = LocalizedStrings.DocumentCommands_MoveToFront };

        /// <summary>Moves the selected elements one place forward.</summary>
        public static readonly ICommandEx BringForward = new ShellRelayCommand { UniqueId = "Document.BringForward", LabelTitle = LocalizedStrings.DocumentCommands_BringForward };

        /// <summary>Moves the selected elements behind their siblings.</summary>
        public static readonly ICommandEx MoveToBack = new ShellRelayCommand { UniqueId = "Document.MoveToBack", LabelTitle = LocalizedStrings.DocumentCommands_MoveToBack };

        /// <summary>Moves the selected elements one place back.</summary>
        public static readonly ICommandEx SendBackwards = new ShellRelayCommand { UniqueId = "Document.SendBackwards", LabelTitle = LocalizedStrings.DocumentCommands_SendBackwards };
    }
}
