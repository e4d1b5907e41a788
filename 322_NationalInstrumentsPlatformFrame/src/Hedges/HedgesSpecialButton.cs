/*
 * Adds a diagnostics submenu whose entries each trigger one CrashAndBurn failure mode.
 * HedgesSpecialButton defines a parent menu command and six child commands. All of them use no-op
 * handlers and take their UniqueIds from a shared prefix. HedgesMenuContent, exported for the
 * StudioWindow keyword, registers these commands with the presentation context. When a command
 * executes, it maps the command's UniqueId to a CrashType and calls Crash. ExecuteCommand matches
 * those ids as literal strings, so an entry stops working if its prefix or suffix changes in one
 * place but not the other.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;


namespace NationalInstruments.PlatformFramework.Diagnostics.Hedges
{
    public static class HedgesSpecialButton
    {
        /// <summary>
        /// Each command's UniqueId is this prefix plus a suffix, and the results must equal the
        /// literals that ExecuteCommand matches.
        /// </summary>
        private static readonly string _uniqueIdPrefix = "NI.NIER.Hedges:";

        /// <summary>
        /// Carries no images and does nothing when run; it exists only so the entries below can
        /// name it as their MenuParent.
        /// </summary>
        public static readonly ICommandEx HedgesMenu = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            MenuParent = MenuPathCommands.DiagnosticsMenu,
            LabelTitle = "Crash LabVIEW",
            UniqueId = _uniqueIdPrefix + "CrashLabview"
        };

        /// <summary>
        /// HandleNoop does nothing, so the real action for this and the other entries comes from
        /// HedgesMenuContent.ExecuteCommand matching the UniqueId.
        /// </summary>
        public static readonly ICommandEx DereferenceNullCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            MenuParent = HedgesMenu,
            LabelTitle = "Dereference Null",
            LargeImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_32x32.png"),
            SmallImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_16x16.png"),
            UniqueId = _uniqueIdPrefix + "DereferenceNull"
        };

        public static readonly ICommandEx ThrowExceptionCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            MenuParent = HedgesMenu,
            LabelTitle = "Throw Exception",
            LargeImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_32x32.png"),
            SmallImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_16x16.png"),
            UniqueId = _uniqueIdPrefix + "ThrowException"
        };

        public static readonly ICommandEx AccessArrayOutOfBoundsCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            MenuParent = HedgesMenu,
            LabelTitle = "Go Outside Array Bounds",
            LargeImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_32x32.png"),
            SmallImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_16x16.png"),
            UniqueId = _uniqueIdPrefix + "AccessArrayOutOfBounds"
        };

        public static readonly ICommandEx ReportErrorCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            MenuParent = HedgesMenu,
            LabelTitle = "Call ReportError",
            LargeImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_32x32.png"),
            SmallImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_16x16.png"),
            UniqueId = _uniqueIdPrefix + "ReportError"
        };

        public static readonly ICommandEx ReportErrorInternalCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            MenuParent = HedgesMenu,
            LabelTitle = "Call ReportErrorInternal",
            LargeImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_32x32.png"),
            SmallImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_16x16.png"),
            UniqueId = _uniqueIdPrefix + "ReportErrorInternal"
        };

        /// <summary>
        /// The id suffix is spelled CrashInFFRT, unlike the enum member CrashInFfrt, and the
        /// matching case in ExecuteCommand uses this exact casing.
        /// </summary>
        public static readonly ICommandEx CrashInFfrtCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            MenuParent = HedgesMenu,
            LabelTitle = "Crash in FFRT",
            LargeImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_32x32.png"),
            SmallImageSource = ShellCommands.LoadResource("SourceModel/Images/Abort_16x16.png"),
            UniqueId = _uniqueIdPrefix + "CrashInFFRT"
        };
    }

    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    public class HedgesMenuContent : PushCommandContent
    {
        /// <summary>
        /// Adds the parent menu first, then the six entries that name it as their MenuParent.
        /// </summary>
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            context.Add(HedgesSpecialButton.HedgesMenu);
            context.Add(HedgesSpecialButton.DereferenceNullCommand);
            context.Add(HedgesSpecialButton.ThrowExceptionCommand);
            context.Add(HedgesSpecialButton.AccessArrayOutOfBoundsCommand);
            context.Add(HedgesSpecialButton.ReportErrorCommand);
            context.Add(HedgesSpecialButton.ReportErrorInternalCommand);
            context.Add(HedgesSpecialButton.CrashInFfrtCommand);
        }

        /// <summary>
        /// Leaves handled unchanged in every path.
        /// </summary>
        public override void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            // A fresh instance is made for each execution; its default DereferenceNull type is
            // overwritten by the switch below.
            var model = new CrashAndBurn();

            // For example, "NI.NIER.Hedges:ReportError" selects CrashType.ReportError, and Crash
            // then runs that case.
            switch (command.UniqueId)
            {
                case "NI.NIER.Hedges:DereferenceNull":
                    model.SelectedCrashType = CrashType.DereferenceNull;
                    break;
                case "NI.NIER.Hedges:ThrowException":
                    model.SelectedCrashType = CrashType.ThrowException;
                    break;
                case "NI.NIER.Hedges:AccessArrayOutOfBounds":
                    model.SelectedCrashType = CrashType.ArrayOutOfBounds;
                    break;
                case "NI.NIER.Hedges:ReportError":
                    model.SelectedCrashType = CrashType.ReportError;
                    break;
                case "NI.NIER.Hedges:ReportErrorInternal":
                    model.SelectedCrashType = CrashType.ReportErrorInternal;
                    break;
                case "NI.NIER.Hedges:CrashInFFRT":
                    model.SelectedCrashType = CrashType.CrashInFfrt;
                    break;
                default:
                    // The parent menu's own id ("NI.NIER.Hedges:CrashLabview") and any id not
                    // listed above end here without crashing.
                    return;
            }
            // Depending on the chosen type, this call may throw or fault instead of returning.
            model.Crash();
        }
    }
}
