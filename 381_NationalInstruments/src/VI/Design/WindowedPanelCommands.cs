/*
 * Provides the configuration-pane commands that edit the window and run settings of the native
 * front panel in the active VI document: title and title option, resize directions, close and
 * minimize permissions, auto size, minimum runtime size and whether the VI runs in a separate
 * window. Each command pairs an execute handler with an update handler. The update handler copies
 * the panel's current value into the command parameter and returns whether the command is enabled.
 * The execute handler finds the panel through GetPanelFromSite and applies its edit inside a
 * committed transaction. AddDocumentCommandContent arranges the commands into nested groups, and
 * internal overloads that take a panel directly apply the same edits without a command parameter.
 */
using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Globalization;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Host for layout commands related to NativeFrontPanel
    /// </summary>
    public static class WindowedPanelCommands
    {

        #region Layout Commands

        /// <summary>
        /// Code readiness level. Use when referencing the command.
        /// </summary>
        public const CodeReadiness WindowConfigurationReadiness = CodeReadiness.Next;

        /// <summary>
        /// Command used to choose what is shown in the title of the panel window.
        /// </summary>
        public static readonly ICommandEx WindowTitleOptionCommand = new ShellCommandInstance(
            new ShellRelayCommand(OnWindowTitleOption, UpdateWindowTitleOption)
            {
                UniqueId = "NI.GuidelineLayoutCommands:WindowTitleOptionCommand",
                LabelTitle = LocalizedStrings.WindowedPanelCommands_WindowTitleOptionCommandName,
                UIType = "choice",
                Weight = 0.2,
            },
            WindowTitleOptionCommandParameter);

        /// <summary>
        /// Command used to set the title of the panel window.
        /// </summary>
        public static readonly ICommandEx TitleCommand = new ShellRelayCommand(OnPanelTitle, UpdatePanelTitle)
        {
            UniqueId = "NI.GuidelineLayoutCommands:TitleCommand",
            LabelTitle = LocalizedStrings.WindowedPanelCommands_PanelTitleCommandName,
            UIType = "textBox",
            Weight = 0.1,
        };

        /// <summary>
        /// Command used to set the allow close of the window.
        /// </summary>
        public static readonly ICommandEx AllowCloseCommand = new ShellRelayCommand(OnAllowClose, UpdateAllowClose)
        {
            UniqueId = "NI.GuidelineLayoutCommands:AllowCloseCommand",
            LabelTitle = LocalizedStrings.WindowedPanelCommands_AllowCloseCommandName,
            UIType = "checkBox",
            Weight = 0.4,
        };

        /// <summary>
        /// Command used to set the allow minimize of the window.
        /// </summary>
        public static readonly ICommandEx AllowMinimizeCommand = new ShellRelayCommand(OnAllowMinimize, UpdateAllowMinimize)
        {
            UniqueId = "NI.GuidelineLayoutCommands:AllowMinimizeCommand",
            LabelTitle = LocalizedStrings.WindowedPanelCommands_AllowMinimizeCommandName,
            UIType = "checkBox",
            Weight = 0.5,
        };

        /// <summary>
        /// Command used to toggle whether the panel fills its window at runtime
        /// </summary>
        public static readonly ICommandEx AutoSizeCommand = new ShellRelayCommand(HandleAutoSize, HandleCanAutoSize)
        {
            UniqueId = "NI.WindowedPanelCommands:AutoStretchCommand",
            LabelTitle = LocalizedStrings.WindowPanelCommands_AutoSize,
            Weight = (float)(3.0 / 10.0),
            UIType = "checkBox",
        };

        /// <summary>
        /// Parent command for run behavior commands, serves as a header for the run behavior group.
        /// </summary>
        public static readonly ICommandEx RunBehaviorGroupCommand = new ShellRelayCommand(executeCommand: null, canExecuteCommand: null)
        {
            UniqueId = "NI.WindowedPanelCommands:RunBehaviorGroupCommand",
            LabelTitle = LocalizedStrings.WindowPanelCommands_RunBehaviorGroupCommandName,
            Weight = (3.0 / 10.0)
        };

        /// <summary>
        /// Parent command for window commands, serves as a header for the window behavior group.
        /// </summary>
        public static readonly ICommandEx WindowGroupCommand = new ShellRelayCommand(executeCommand: null, canExecuteCommand: null)
        {
            UniqueId = "NI.WindowedPanelCommands:WindowGroupCommand",
            LabelTitle = LocalizedStrings.WindowPanelCommands_WindowGroupCommandName,
            Weight = (4.0 / 10.0)
        };

        /// <summary>
        /// Groups the commands that configure where the front panel regions is displayed
        /// </summary>
        public static readonly ICommandEx PanelRunLocationGroupCommand = new ShellRelayCommand()
        {
            UniqueId = "NI.WindowedPanelCommands:PanelRunLocationGroupCommand",
            LabelTitle = LocalizedStrings.WindowPanelCommands_PanelRunLocationCommandName,
            Weight = 0.3f,
        };


        /// <summary>
        /// Command used to set the window resize direction
        /// </summary>
        public static readonly ICommandEx WindowResizeDirectionCommand = new ShellCommandInstance(
            new ShellRelayCommand(OnWindowResizeDirection, UpdateWindowResizeDirection)
            {
                UniqueId = "NI.GuidelineLayoutCommands:WindowResizeDirectionCommand",
                LabelTitle = LocalizedStrings.WindowedPanelCommands_WindowResizeDirectionCommandName,
                UIType = "choice",
                Weight = (3.0 / 10.0),
            },
            parameter: WindowResizeDirectionCommandParameter);

        /// <summary>
        /// Command to set the minimum width of the virtual instrument. Controls whether
        /// the VI can be resized horizontally and what the smallest width is can be.
        /// </summary>
        public static readonly ICommandEx MinWidthCommand = new ShellRelayCommand(
            executeCommand: HandleSetMinWidth,
            canExecuteCommand: HandleCanSetMinWidth)
        {
            UniqueId = "NI.WindowedPanelCommands:MinWidthCommand",
            LabelTitle = LocalizedStrings.WindowPanelCommands_MinWidthCommandName,
            Weight = 3.0f / 10.0f,
            UIType = "textBox",
        };

        /// <summary>
        /// Command to set the minimum height of the virtual instrument. Controls whether
        /// the VI can be resized vertically and what the smallest height is can be.
        /// </summary>
        public static readonly ICommandEx MinHeightCommand = new ShellRelayCommand(
            executeCommand: HandleSetMinHeight,
            canExecuteCommand: HandleCanSetMinHeight)
        {
            UniqueId = "NI.WindowedPanelCommands:MinHeightCommand",
            LabelTitle = LocalizedStrings.WindowPanelCommands_MinHeightCommandName,
            Weight = 3.0f / 10.0f,
            UIType = "textBox",
        };

        /// <summary>
        /// Computes the minimum width and minimum height of the VI based on its size
        /// when it was last run in runtime and sets them on the panel.
        /// </summary>
        public static readonly ICommandEx SetMinSizeCommand = new ShellRelayCommand(
            executeCommand: HandleSetSetMinSize,
            canExecuteCommand: HandleCanSetMinSize)
        {
            UniqueId = "NI.WindowedPanelCommands:SetMinSizeCommand",
            LabelTitle = LocalizedStrings.WindowPanelCommands_RetrieveMinSizeCommandName,
            Weight = 3.0f / 10.0f,
            UIType = "button",
        };

        #endregion

        #region Run Configuration Commands

        /// <summary>
        /// Command to toggle the vi as running in LabVIEW editor.  In this mode the UI is shown in the 
        /// LabVIEW editor.
        /// </summary>
        public static readonly ICommandEx WindowExecutionLabVIEWEditorCommand = new ShellRelayCommand(
            executeCommand: SetLabVIEWExecutionMode,
            canExecuteCommand: CanSetLabVIEWExecutionMode)
        {
            UniqueId = $"NI.PanelLayoutCommands:LabVIEWEditorExecutionMode",
            UIType = "radioButton",
            LabelTitle = LocalizedStrings.WindowPanelCommands_LabVIEWWindowExecutionName,
            Weight = 0.85
        };

        /// <summary>
        /// Command to toggle the vi as becoming visible in a separate window when it is run.
        /// </summary>
        public static readonly ICommandEx WindowExecutionWindowedCommand = new ShellRelayCommand(
            executeCommand: SetWindowedExecutionMode,
            canExecuteCommand: CanSetWindowExecutionMode)
        {
            UniqueId = $"NI.PanelLayoutCommands:WindowedExecutionMode",
            UIType = "radioButton",
            LabelTitle = LocalizedStrings.WindowPanelCommands_SeparateWindowExecutionName,
            Weight = 0.85
        };

        #endregion

        #region Public

        /// <summary>
        /// Adds commands used to configure the panel which are shown a grouped document
        /// </summary>
        public static void AddDocumentCommandContent(ICommandPresentationContext context)
        {
            // Everything is placed under the panel tab of the configuration pane; each using block
            // closes its group, so the nesting of the blocks is the nesting shown in the pane.
            using (context.AddConfigurationPaneContent(PanelCommonCommands.PanelTabCommand))
            {
                using (context.AddGroup(RunBehaviorGroupCommand))
                {
                    // Auto size is offered only when the Next readiness level is allowed, matching
                    // WindowConfigurationReadiness; the other commands are always added.
                    if(CodeReadinessSupport.AllowReadiness(CodeReadiness.Next))
                        context.Add(AutoSizeCommand);

                    // The two run location commands share a radio group layout; one shows
                    // RunInWindow and the other its negation, so exactly one appears selected
                    // whenever a panel is found.
                    using (context.AddGroup(PanelRunLocationGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(WindowExecutionLabVIEWEditorCommand);
                        context.Add(WindowExecutionWindowedCommand);
                    }
                }
                // Title, title option and resize direction are added before the two checkboxes;
                // that order is the order in which the commands are added to the window group.
                using (context.AddGroup(WindowGroupCommand))
                {
                    // TitleCommand is added plainly, while WindowTitleOptionCommand and
                    // WindowResizeDirectionCommand are ShellCommandInstance wrappers that carry
                    // their own choice parameters.
                    context.Add(TitleCommand);
                    context.Add(WindowTitleOptionCommand);
                    context.Add(WindowResizeDirectionCommand);

                    context.Add(AllowCloseCommand);
                    context.Add(AllowMinimizeCommand);
                }
            }
        }

        #endregion

        #region Title Command

        /// <summary>
        /// Creates a choice command parameter for the window title option
        /// </summary>
        public static ICommandParameter WindowTitleOptionCommandParameter
        {
            // A new ChoiceCommandParameter is built on every get, so callers never share one
            // chosen value through this property.
            get
            {
                var parameter = new ChoiceCommandParameter();
                // Each choice holds a WindowTitleOption value, and GetChosen returns that value
                // when the option is executed.
                parameter.Choices = new ChoiceCommandParameterChoice[] {
                    new ChoiceCommandParameterChoice(WindowTitleOption.Empty, null, LocalizedStrings.WindowPanelCommands_WindowTitleOption_Empty),
                    new ChoiceCommandParameterChoice(WindowTitleOption.Title, null, LocalizedStrings.WindowPanelCommands_WindowTitleOption_Title),
                    new ChoiceCommandParameterChoice(WindowTitleOption.Filename, null, LocalizedStrings.WindowPanelCommands_WindowTitleOption_Filename)
                };

                return parameter;
            }
        }

        /// <summary>
        /// Shell entry point: resolves the panel from the site and forwards to the internal
        /// overload, which ignores a missing panel or a parameter that is not a choice.
        /// </summary>
        private static void OnWindowTitleOption(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The as cast gives null for any other parameter type, and the overload then makes no
            // change.
            var choice = parameter as ChoiceCommandParameter;
            OnWindowTitleOption(GetPanelFromSite(site), choice);
        }

        /// <summary>
        /// Writes the chosen title option to the panel in its own transaction, so the change can be
        /// undone as one step; nothing happens if either argument is null.
        /// </summary>
        internal static void OnWindowTitleOption(NativeFrontPanel panel, ChoiceCommandParameter choice)
        {
            if (panel != null && choice != null)
            {
                using (var transaction = panel.TransactionManager.BeginTransaction("Set WindowTitleOption"))
                {
                    // The chosen object is cast back to WindowTitleOption, the type stored in each
                    // choice by WindowTitleOptionCommandParameter.
                    panel.WindowTitleOption = (WindowTitleOption) ChoiceCommandParameter.GetChosen(choice);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Keeps the choice UI in step with the panel by selecting the panel's current option;
        /// enabled unless the edit control is read-only, even when no panel is found.
        /// </summary>
        private static bool UpdateWindowTitleOption(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);
            if (panel != null)
            {
                ChoiceCommandParameter.SetChosen(parameter, panel.WindowTitleOption);
            }
            return !(site.EditControl.IsReadOnly);
        }

        /// <summary>
        /// Fills the text box with the panel's current title before display; returns true unless
        /// the edit control is read-only.
        /// </summary>
        private static bool UpdatePanelTitle(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var textCommandParameter = parameter as TextCommandParameter;
            var panel = GetPanelFromSite(site);

            if (textCommandParameter != null && panel != null)
            {
                textCommandParameter.Text = panel.Title;
            }

            return !(site.EditControl.IsReadOnly);
        }

        /// <summary>
        /// Pushes the edited text box value to the panel; a parameter that is not a
        /// TextCommandParameter or a missing panel leaves the title unchanged.
        /// </summary>
        private static void OnPanelTitle(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choice = parameter as TextCommandParameter;
            var panel = GetPanelFromSite(site);
            if (choice != null && panel != null)
            {
                // The text is passed through as it is, so an empty or null text becomes the panel
                // title without checks.
                OnPanelTitle(panel, choice.Text);
            }
        }

        /// <summary>
        /// Sets the title inside a "Set Panel Title" transaction; a null panel is ignored.
        /// </summary>
        internal static void OnPanelTitle(NativeFrontPanel panel, string title)
        {
            if (panel != null)
            {
                using (var transaction = panel.TransactionManager.BeginTransaction("Set Panel Title"))
                {
                    panel.Title = title;
                    transaction.Commit();
                }
            }
        }

        #endregion

        #region Allow Close Command

        /// <summary>
        /// Reflects panel.AllowClose in the checkbox so the box shows the stored value; the
        /// checkable parameter is found through QueryService, and the box is left alone if none is
        /// found.
        /// </summary>
        private static bool UpdateAllowClose(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var checkboxParameter = parameter.QueryService<ICheckableCommandParameter>().FirstOrDefault();
            var panel = GetPanelFromSite(site);

            if (checkboxParameter != null && panel != null)
            {
                checkboxParameter.IsChecked = panel.AllowClose;
            }

            // Enabled unless the edit control is read-only, whether or not a panel was found.
            return !(site.EditControl.IsReadOnly);
        }

        /// <summary>
        /// The checkbox parameter is only checked for presence; its IsChecked value is not read,
        /// because the internal overload toggles the stored value.
        /// </summary>
        private static void OnAllowClose(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var checkboxParameter = parameter.QueryService<ICheckableCommandParameter>().FirstOrDefault();
            var panel = GetPanelFromSite(site);

            if (checkboxParameter != null && panel != null)
            {
                OnAllowClose(panel);
            }
        }

        /// <summary>
        /// Flips AllowClose in one transaction: a panel with AllowClose true ends with false, and
        /// the reverse. The panel is dereferenced directly, so callers must pass a non-null panel.
        /// </summary>
        internal static void OnAllowClose(NativeFrontPanel panel)
        {
            using (var transaction = panel.TransactionManager.BeginTransaction("Set Allow Close"))
            {
                panel.AllowClose = !panel.AllowClose;
                transaction.Commit();
            }
        }

        #endregion //Allow Close Command

        #region Allow Minimize Command

        /// <summary>
        /// Same pattern as UpdateAllowClose, but mirrors panel.AllowMinimize into the checkbox.
        /// </summary>
        private static bool UpdateAllowMinimize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var checkboxParameter = parameter.QueryService<ICheckableCommandParameter>().FirstOrDefault();
            var panel = GetPanelFromSite(site);

            if (checkboxParameter != null && panel != null)
            {
                checkboxParameter.IsChecked = panel.AllowMinimize;
            }

            return !(site.EditControl.IsReadOnly);
        }

        /// <summary>
        /// As with Allow Close, the parameter is required but its checked state is ignored;
        /// execution toggles the stored value.
        /// </summary>
        private static void OnAllowMinimize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var checkboxParameter = parameter.QueryService<ICheckableCommandParameter>().FirstOrDefault();
            var panel = GetPanelFromSite(site);

            if (checkboxParameter != null && panel != null)
            {
                OnAllowMinimize(panel);
            }
        }

        /// <summary>
        /// Flips AllowMinimize in one transaction; the panel must be non-null, since it is
        /// dereferenced without a check.
        /// </summary>
        internal static void OnAllowMinimize(NativeFrontPanel panel)
        {
            using (var transaction = panel.TransactionManager.BeginTransaction("Set Allow Minimize"))
            {
                panel.AllowMinimize = !panel.AllowMinimize;
                transaction.Commit();
            }
        }

        #endregion

        /// <summary>
        /// Used by every handler to find its target: returns null when the site is null, the active
        /// document is not a VIDocument, the VI or its front panel is null, or the front panel is
        /// not a NativeFrontPanel.
        /// </summary>
        internal static NativeFrontPanel GetPanelFromSite(DocumentEditSite site)
        {
            if(site?.ActiveDocument is VIDocument virtualInstrumentDocument &&
                    virtualInstrumentDocument.VirtualInstrument?.FrontPanel is NativeFrontPanel nativeFrontPanel )
                return nativeFrontPanel;
            return null;
        }

        #region Auto Stretch Command

        /// <summary>
        /// Maps the checkbox onto PanelSizeMode inside a "Set auto size" transaction; with no panel
        /// nothing happens.
        /// </summary>
        private static void HandleAutoSize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);
            if (panel != null)
            {
                using (var transaction = panel.TransactionManager.BeginTransaction("Set auto size"))
                {
                    // IsCheckedOrDefault(true) treats a parameter without a checked state as
                    // checked, so checked gives RuntimeFilling and unchecked gives FixedSize; any
                    // other size mode is replaced by one of these two.
                    panel.PanelSizeMode = parameter.IsCheckedOrDefault(true) ? PanelSizeMode.RuntimeFilling : PanelSizeMode.FixedSize;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Any size mode other than RuntimeFilling or FixedSize shows the box as indeterminate,
        /// using null. This command is disabled when there is no panel or the document is
        /// read-only.
        /// </summary>
        private static bool HandleCanAutoSize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);

            if (panel != null)
            {
                // autoSize is true only for RuntimeFilling; it is used only when the mode is one
                // of the two modes the checkbox can represent.
                var autoSize = (panel.PanelSizeMode == PanelSizeMode.RuntimeFilling);

                parameter.SetChecked((panel.PanelSizeMode == PanelSizeMode.RuntimeFilling || panel.PanelSizeMode == PanelSizeMode.FixedSize) ?
                    (bool?)autoSize : null);

                return !site.EditControl.IsReadOnly;
            }

            // With no panel the checkbox state is left untouched and the command is disabled.
            return false;
        }

        #endregion

        #region Window Resize Direction Command

        /// <summary>
        /// Creates a choice command parameter
        /// </summary>
        public static ICommandParameter WindowResizeDirectionCommandParameter
        {
            // Like the title option parameter, a fresh choice parameter is built on each get.
            get
            {
                var parameter = new ChoiceCommandParameter();
                // The four choices map the direction values Both, VerticalOnly, HorizontalOnly and
                // None to their localized labels; the chosen value is cast back to
                // SizingDirections on execution.
                parameter.Choices = new ChoiceCommandParameterChoice[] {
                    new ChoiceCommandParameterChoice((SizingDirections)SizingDirections.Both, null, LocalizedStrings.WindowPanelCommands_WindowResizeDirection_AllDirections),
                    new ChoiceCommandParameterChoice((SizingDirections)SizingDirections.VerticalOnly, null, LocalizedStrings.WindowPanelCommands_WindowResizeDirection_Vertically),
                    new ChoiceCommandParameterChoice((SizingDirections)SizingDirections.HorizontalOnly, null, LocalizedStrings.WindowPanelCommands_WindowResizeDirection_Horizontally),
                    new ChoiceCommandParameterChoice((SizingDirections)SizingDirections.None, null, LocalizedStrings.WindowPanelCommands_WindowResizeDirection_Disabled),
                };

                return parameter;
            }
        }

        /// <summary>
        /// Shell entry point that forwards to the internal overload; a non-choice parameter or
        /// missing panel leaves PanelSizeDirections unchanged.
        /// </summary>
        private static void OnWindowResizeDirection(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choice = parameter as ChoiceCommandParameter;
            OnWindowResizeDirection(GetPanelFromSite(site), choice);
        }

        /// <summary>
        /// Writes the chosen resize direction into PanelSizeDirections in one transaction; this
        /// value also decides whether the minimum width and height commands are enabled.
        /// </summary>
        internal static void OnWindowResizeDirection(NativeFrontPanel panel, ChoiceCommandParameter choice)
        {
            if (panel != null && choice != null)
            {
                using (var transaction = panel.TransactionManager.BeginTransaction("Set WindowResizeDirection"))
                {
                    panel.PanelSizeDirections = (SizingDirections)ChoiceCommandParameter.GetChosen(choice);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Selects the panel's current resize direction in the choice UI; enabled unless the edit
        /// control is read-only.
        /// </summary>
        private static bool UpdateWindowResizeDirection(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);
            if (panel != null)
            {
                ChoiceCommandParameter.SetChosen(parameter, panel.PanelSizeDirections);
            }
            return !(site.EditControl.IsReadOnly);
        }

        #endregion

        #region Minimum Size Commands

        /// <summary>
        /// Parses the text box into MinWidth. Examples: "" stores NaN, meaning no minimum; "120"
        /// stores 120; "-5" or "abc" are ignored and the old value stays.
        /// </summary>
        private static void HandleSetMinWidth(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);
            var textParam = parameter as TextCommandParameter;
            if (panel != null && textParam != null)
            {
                // NaN stays the value only for empty text; for non-empty text TryParse overwrites
                // val, and a failed parse or negative number skips the write.
                float val = float.NaN; // assume blank
                // check empty string, invalid data, neg #, etc
                if (String.IsNullOrEmpty(textParam.Text) || (float.TryParse(textParam.Text, out val) && val >= 0))
                {
                    using (var transaction = panel.TransactionManager.BeginTransaction("Set MinimumRuntimeWidth"))
                    {
                        panel.MinWidth = val;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Fills the text box from MinWidth, with NaN shown as blank so it round-trips through
        /// HandleSetMinWidth; the read-only state is not checked here.
        /// </summary>
        private static bool HandleCanSetMinWidth(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);

            if (panel != null)
            {
                TextCommandParameter.SetText(
                    parameter,
                    PlatformSupport.IsNaN(panel.MinWidth) ? /* set blank */ string.Empty : panel.MinWidth.ToString(CultureInfo.CurrentCulture));

                // Enabled only for FixedSize windows whose directions contain every bit of
                // HorizontalOnly; HasFlag is also true for any direction value that includes those
                // bits.
                return (panel.WindowSizeMode == PanelSizeMode.FixedSize
                        && panel.PanelSizeDirections.HasFlag(SizingDirections.HorizontalOnly));
            }

            return false;
        }

        /// <summary>
        /// Height counterpart of HandleSetMinWidth with the same parsing rules: blank stores NaN,
        /// and unparsable or negative text is ignored.
        /// </summary>
        private static void HandleSetMinHeight(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);
            var textParam = parameter as TextCommandParameter;
            if (panel != null && textParam != null)
            {
                float val = float.NaN; // assume blank
                // check empty string, invalid data, neg #, etc
                if (String.IsNullOrEmpty(textParam.Text) || (float.TryParse(textParam.Text, out val) && val >= 0))
                {
                    using (var transaction = panel.TransactionManager.BeginTransaction("Set MinimumRuntimeHeight"))
                    {
                        panel.MinHeight = val;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Shows MinHeight, with NaN as blank, and enables the box only for FixedSize windows whose
        /// directions contain the VerticalOnly bits.
        /// </summary>
        private static bool HandleCanSetMinHeight(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);

            if (panel != null)
            {
                TextCommandParameter.SetText(
                    parameter,
                    PlatformSupport.IsNaN(panel.MinHeight) ? /* set blank */ string.Empty : panel.MinHeight.ToString(CultureInfo.CurrentCulture));

                return (panel.WindowSizeMode == PanelSizeMode.FixedSize
                        && panel.PanelSizeDirections.HasFlag(SizingDirections.VerticalOnly));
            }

            return false;
        }

        /// <summary>
        /// Sets both minimums from the size recorded at the last run; with no panel or no
        /// LastRunSize nothing changes.
        /// </summary>
        private static void HandleSetSetMinSize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);

            if (panel?.LastRunSize != null)
            {
                using (var transaction = panel.TransactionManager.BeginTransaction("Set Minimums from runtime data"))
                {
                    // Takes the larger of the last run height and the current panel height: a last
                    // run of 300 with a panel height of 400 gives 400, and a last run of 500 gives
                    // 500. The cast cannot meet null because of the guard above.
                    panel.MinHeight = (Nullable.Compare(panel.LastRunSize?.Height, panel.Height) <= 0) ? panel.Height : (float) panel.LastRunSize?.Height;
                    // Same rule for width, so neither minimum ends up below the panel's current
                    // design size.
                    panel.MinWidth = (Nullable.Compare(panel.LastRunSize?.Width, panel.Width) <= 0) ? panel.Width : (float)panel.LastRunSize?.Width;

                    // Both minimums are committed together, so one undo restores both.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Enabled only when a panel exists and has a recorded LastRunSize; the read-only state is
        /// not consulted.
        /// </summary>
        private static bool HandleCanSetMinSize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);

            if (panel != null)
            {
                return panel.LastRunSize != null;
            }

            return false;
        }
        #endregion

        #region Windowed Execution Mode Commands

        /// <summary>
        /// Switches the panel to run in a separate window. When the panel still has exactly the
        /// width and height returned for false, it is first resized to the dimensions returned for
        /// true; any other size is kept as it is.
        /// </summary>
        private static void SetWindowedExecutionMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);
            if (panel != null)
            {
                using (var transaction = panel.TransactionManager.BeginTransaction("Set run in window"))
                {
                    var defaultWidth = GuidelinePanelModel.GetDefaultFrontPanelWidth(false);
                    var defaultHeight = GuidelinePanelModel.GetDefaultFrontPanelHeight(false);
                    // Both dimensions must match exactly; a panel whose width or height has been
                    // changed from those defaults keeps its size.
                    if(panel.Width == defaultWidth && panel.Height == defaultHeight)
                    {
                        defaultWidth = GuidelinePanelModel.GetDefaultFrontPanelWidth(true);
                        defaultHeight = GuidelinePanelModel.GetDefaultFrontPanelHeight(true);
                        // The resize happens inside the same transaction as the RunInWindow
                        // change, so undo reverts both together.
                        CoreBatchRule.AutoAdjustParentBoundsAroundChildren(panel, new SMSize(defaultWidth, defaultHeight));
                    }
                    // RunInWindow is set after any resize, and the commit covers both steps.
                    panel.RunInWindow = true;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// The windowed radio button is checked when RunInWindow is true; enabled unless the edit
        /// control is read-only.
        /// </summary>
        private static bool CanSetWindowExecutionMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);

            if (panel != null)
            {
                parameter.SetChecked(panel.RunInWindow);
            }

            return !site.EditControl.IsReadOnly;
        }

        /// <summary>
        /// Returns the VI to running in the editor by clearing RunInWindow; unlike the windowed
        /// switch, the panel size is not changed.
        /// </summary>
        private static void SetLabVIEWExecutionMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);
            if (panel != null)
            {
                // This transaction uses the same "Set run in window" name as the windowed switch.
                using (var transaction = panel.TransactionManager.BeginTransaction("Set run in window"))
                {
                    panel.RunInWindow = false;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Checked when RunInWindow is false, the complement of CanSetWindowExecutionMode, so the
        /// pair behaves as one radio selection.
        /// </summary>
        private static bool CanSetLabVIEWExecutionMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = GetPanelFromSite(site);

            if (panel != null)
            {
                parameter.SetChecked(!panel.RunInWindow);
            }

            return !site.EditControl.IsReadOnly;
        }

        #endregion
    }

}
