/*
 * Provides the static shell commands that let a user edit a time value formatter's format string
 * piece by piece: whether to include the date, the date order, the year digits, whether to include
 * the time, the time layout, the fractional seconds and the 12 or 24 hour clock. Each command
 * pairs a can-execute callback with an execute callback. The can-execute callback finds the editor
 * view model through the command parameter, copies the view model's state into that parameter
 * (checked, chosen, visible) and decides whether the command is enabled. The execute callback
 * writes the user's new choice into the view model and then rebuilds the formatter of every
 * selected owner inside one transaction. The commands themselves hold no state, so
 * SetupViewModelForSelection or SetupViewModelWithBaseFormatter should fill the view model from an
 * existing formatter, and TransactionManager must be set, before an execute callback runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The underlying view model that controls the static <see cref="ShellCommand"/>s that streamline choosing
    /// different portions of the format string for a <see cref="SMTimeValueFormatter"/>.
    /// </summary>
    public class TimeValueFormatterEditorViewModel : ViewModelBase
    {
        /// <summary>
        /// The path that starts the unique ids of the editor's commands ("NI.TimeValueFormatterEditorViewModel:...").
        /// </summary>
        internal const string FullPath = "NI." + nameof(TimeValueFormatterEditorViewModel);

        #region Command Manipulation

        /// <summary>
        /// A view-model -wide command to address toggling the date portion of the format string.
        /// </summary>
        /// <seealso cref="OnCanIncludeDate" />
        /// <seealso cref="OnIncludeDate" />
        public static readonly ICommandEx IncludeDateCommand = new ShellSelectionRelayCommand(OnIncludeDate,
            OnCanIncludeDate)
        {
            LabelTitle = LocalizedStrings.TimeValueFormatterEditor_IncludeDateCommandName,
            UniqueId = "NI.TimeValueFormatterEditorViewModel:IncludeDateCommand"
        };

        /// <summary>
        /// A view-model -wide command parameter to address choosing how
        /// the date portion of the format string is displayed.
        /// </summary>
        /// <seealso cref="OnCanSetDateFormat" />
        /// <seealso cref="OnSetDateFormat" />
        private static readonly ICommandParameter DateFormatCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
            {
                new ChoiceCommandParameterChoice(EditTimeValueFormatterDateOption.System,
                    (ImageSource)null, LocalizedStrings.TimeValueFormatterEditor_DateOption_SystemName),
                new ChoiceCommandParameterChoice(EditTimeValueFormatterDateOption.DayMonthYear,
                    (ImageSource)null, LocalizedStrings.TimeValueFormatterEditor_DateOption_DMYName),
                new ChoiceCommandParameterChoice(EditTimeValueFormatterDateOption.MonthDayYear,
                    (ImageSource)null, LocalizedStrings.TimeValueFormatterEditor_DateOption_MDYName)
            }
        };

        /// <summary>
        /// A view-model -wide command to address choosing how
        /// the date portion of the format string is displayed.
        /// </summary>
        /// <seealso cref="OnCanSetDateFormat" />
        /// <seealso cref="OnSetDateFormat" />
        public static readonly ICommandEx DateFormatCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(OnSetDateFormat, OnCanSetDateFormat)
            {
                LabelTitle = LocalizedStrings.TimeValueFormatterEditor_DateFormatCommandName,
                UniqueId = "NI.TimeValueFormatterEditorViewModel:DateFormatCommand",
                UIType = "comboBox"
            }, DateFormatCommandParameter);

        /// <summary>
        /// A view-model -wide command parameter to address choosing how
        /// many digits appear on the year portion of the format string.
        /// </summary>
        /// <seealso cref="OnCanSetYearDigits" />
        /// <seealso cref="OnSetYearDigits" />
        private static readonly ICommandParameter YearDigitsCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
            {
                new ChoiceCommandParameterChoice(0,
                    (ImageSource)null, LocalizedStrings.TimeValueFormatterEditor_YearDigits_Hide),
                new ChoiceCommandParameterChoice(2,
                    (ImageSource)null, LocalizedStrings.TimeValueFormatterEditor_YearDigits_TwoDigits),
                new ChoiceCommandParameterChoice(4,
                    (ImageSource)null, LocalizedStrings.TimeValueFormatterEditor_YearDigits_FourDigit)
            }
        };

        /// <summary>
        /// A view-model -wide command to address choosing how
        /// many digits appear on the year portion of the format string.
        /// </summary>
        /// <seealso cref="OnCanSetYearDigits" />
        /// <seealso cref="OnSetYearDigits" />
        public static readonly ICommandEx YearDigitsCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(OnSetYearDigits, OnCanSetYearDigits)
            {
                LabelTitle = LocalizedStrings.TimeValueFormatterEditor_YearDigitsCommandName,
                UniqueId = "NI.TimeValueFormatterEditorViewModel:YearDigitsCommand",
                UIType = "radioGroup"
            }, YearDigitsCommandParameter);

        /// <summary>
        /// A view-model -wide command to address toggling the time of day portion of the format string.
        /// </summary>
        /// <seealso cref="OnCanIncludeTime" />
        /// <seealso cref="OnIncludeTime" />
        public static readonly ICommandEx IncludeTimeCommand = new ShellSelectionRelayCommand(OnIncludeTime,
            OnCanIncludeTime)
        {
            LabelTitle = LocalizedStrings.TimeValueFormatterEditor_IncludeTimeCommandName,
            UniqueId = "NI.TimeValueFormatterEditorViewModel:IncludeTimeCommand"
        };

        /// <summary>
        /// A view-model -wide command parameter to address choosing how
        /// the time portion of the format string is displayed.
        /// </summary>
        /// <seealso cref="OnCanSetTimeFormat" />
        /// <seealso cref="OnSetTimeFormat" />
        private static readonly ICommandParameter TimeFormatCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
            {
                new ChoiceCommandParameterChoice(EditTimeValueFormatterTimeOption.System,
                    (ImageSource)null, LocalizedStrings.TimeValueFormatterEditor_TimeOption_System),
                new ChoiceCommandParameterChoice(EditTimeValueFormatterTimeOption.HoursMinutes,
                    (ImageSource)null, LocalizedStrings.TimeValueFormatterEditor_TimeOption_HoursMinutes),
                new ChoiceCommandParameterChoice(EditTimeValueFormatterTimeOption.HoursMinutesSeconds,
                    (ImageSource)null, LocalizedStrings.TimeValueFormatterEditor_TimeOption_HoursMinutesSeconds)
            }
        };

        /// <summary>
        /// A view-model -wide command to address choosing how
        /// the time portion of the format string is displayed.
        /// </summary>
        /// <seealso cref="OnCanSetTimeFormat" />
        /// <seealso cref="OnSetTimeFormat" />
        public static readonly ICommandEx TimeFormatCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(OnSetTimeFormat, OnCanSetTimeFormat)
            {
                LabelTitle = LocalizedStrings.TimeValueFormatterEditor_TimeFormatCommandName,
                UniqueId = "NI.TimeValueFormatterEditorViewModel:TimeFormatCommand",
                UIType = "comboBox"
            }, TimeFormatCommandParameter);

        /// <summary>
        /// A view-model -wide command to address choosing how many fractional second digits appear in the format string.
        /// </summary>
        /// <seealso cref="OnCanSetFractionalSeconds" />
        /// <seealso cref="OnSetFractionalSeconds" />
        public static readonly ICommandEx FractionalSecondsCommand = new ShellSelectionRelayCommand(
            OnSetFractionalSeconds, OnCanSetFractionalSeconds)
        {
            LabelTitle = LocalizedStrings.TimeValueFormatterEditor_FractionalSecondsCommandName,
            UniqueId = "NI.TimeValueFormatterEditorViewModel:FractionalSecondsCommand"
        };

        /// <summary>
        /// A view-model -wide command parameter to address choosing between
        /// a 12 hour and a 24 hour clock in the format string.
        /// </summary>
        /// <seealso cref="OnCanSetClock" />
        /// <seealso cref="OnSetClock" />
        private static readonly ICommandParameter ClockCommandParameter = new ChoiceCommandParameter
        {
            Choices = new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(false, 
                    (ImageSource)null, LocalizedStrings.TimeValueFormatterEditor_ClockType_TwelveHour),
                new ChoiceCommandParameterChoice(true, 
                    (ImageSource)null, LocalizedStrings.TimeValueFormatterEditor_ClockType_TwentyFourHour)
            }
        };

        /// <summary>
        /// A view-model -wide command to address choosing between
        /// a 12 hour and a 24 hour clock in the format string.
        /// </summary>
        /// <seealso cref="OnCanSetClock" />
        /// <seealso cref="OnSetClock" />
        public static readonly ICommandEx ClockCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(OnSetClock, OnCanSetClock)
            {
                LabelTitle = LocalizedStrings.TimeValueFormatterEditor_ClockCommandName,
                UniqueId = "NI.TimeValueFormatterEditorViewModel:ClockCommand",
                UIType = "radioGroup"
            }, ClockCommandParameter);
        #endregion

        #region Command Activation

        /// <summary>
        /// Keeps the include-date checkbox in step with IncludeDate and hides it in Relative mode.
        /// Once both lookups succeed the command is enabled, even while the checkbox is hidden.
        /// </summary>
        private static bool OnCanIncludeDate(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // The as-cast yields null for any other parameter type, which disables the command
            // instead of throwing.
            var checkableParameter = parameter as CheckableCommandParameter;
            // The view model is not passed to the callback; it is found as a service on the
            // parameter, and the first result is taken if several come back.
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || checkableParameter is null)
            {
                // A failed lookup of either the view model or the parameter leaves the command
                // disabled.
                return false;
            }
            // State is copied into the parameter on every query, so the checkbox follows the view
            // model after a new selection is loaded.
            checkableParameter.IsChecked = viewModel.IncludeDate;
            checkableParameter.Visible = viewModel.Mode != SMTimeValueFormatterMode.Relative;
            return true;
        }

        /// <summary>
        /// The execute handler starts the async update and does not wait for it, so the command
        /// returns at once.
        /// </summary>
        private static void OnIncludeDate(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            OnIncludeDateAsync(parameter, selection, host, site).IgnoreAwait();
        }

        /// <summary>
        /// The body contains no await, so the whole update runs synchronously on the calling thread
        /// before the returned task completes.
        /// </summary>
        private static async Task OnIncludeDateAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var checkableParameter = parameter as CheckableCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            // A null Value ends the command without touching the view model or the selection.
            if (viewModel is null || checkableParameter?.Value is null)
            {
                return;
            }
            // The null-forgiving operator only silences the compiler; the unboxing cast relies on
            // IsChecked holding a value at this point.
            var newValue = (bool)checkableParameter.IsChecked!;
            viewModel.IncludeDate = newValue;
            // Keeps at least one portion in the format. If the date is cleared while the time is
            // already off (date false, time false), the time is switched back on.
            if (newValue == false && viewModel.IncludeTime == false)
            {
                viewModel.IncludeTime = true;
            }
            // Every selected owner is rewritten from the updated settings within a single
            // transaction.
            TransactUpdatedFormatterOnSelection(viewModel, selection, "Include date in the format string");
        }

        /// <summary>
        /// Shows the current date order in the combo box and hides the box in Relative mode. The
        /// command is enabled only while the date portion is included.
        /// </summary>
        private static bool OnCanSetDateFormat(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || choiceParameter is null)
            {
                return false;
            }
            // The choices hold the three EditTimeValueFormatterDateOption values, so Chosen is
            // matched against one of them.
            choiceParameter.Chosen = viewModel.DateOption;
            choiceParameter.Visible = viewModel.Mode != SMTimeValueFormatterMode.Relative;
            return viewModel.IncludeDate;
        }

        /// <summary>
        /// Stores the chosen date order on the view model and then applies it to the selection.
        /// </summary>
        private static void OnSetDateFormat(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || choiceParameter?.Value is null)
            {
                return;
            }
            // The cast relies on Chosen holding an EditTimeValueFormatterDateOption, which is the
            // only kind of value the date choices carry.
            viewModel.DateOption = (EditTimeValueFormatterDateOption)choiceParameter.Chosen;
            TransactUpdatedFormatterOnSelection(viewModel, selection, "Set date format on the format string");
        }

        /// <summary>
        /// Shows the current year digit count in the radio group and hides the group in Relative
        /// mode.
        /// </summary>
        private static bool OnCanSetYearDigits(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || choiceParameter is null)
            {
                return false;
            }
            // The choices carry the int values 0, 2 and 4, and 0 is the choice that hides the
            // year.
            choiceParameter.Chosen = viewModel.YearDigits;
            choiceParameter.Visible = viewModel.Mode != SMTimeValueFormatterMode.Relative;
            // The year digits are editable only for an explicit date order with the date included.
            // For example, DateOption System with IncludeDate true gives false, and DayMonthYear
            // with IncludeDate true gives true.
            return viewModel.DateOption != EditTimeValueFormatterDateOption.System && viewModel.IncludeDate;
        }

        /// <summary>
        /// Stores the chosen digit count on the view model and then applies it to the selection.
        /// </summary>
        private static void OnSetYearDigits(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || choiceParameter?.Value is null)
            {
                return;
            }
            // The unboxing cast relies on Chosen being an int, as all three year choices are.
            viewModel.YearDigits = (int)choiceParameter.Chosen;
            TransactUpdatedFormatterOnSelection(viewModel, selection, "Set number of year digits on the format string");
        }

        /// <summary>
        /// Mirrors OnCanIncludeDate for the time portion: the checkbox follows IncludeTime, it is
        /// hidden in Relative mode, and the command is enabled once both lookups succeed.
        /// </summary>
        private static bool OnCanIncludeTime(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var checkableParameter = parameter as CheckableCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || checkableParameter is null)
            {
                return false;
            }
            checkableParameter.IsChecked = viewModel.IncludeTime;
            checkableParameter.Visible = viewModel.Mode != SMTimeValueFormatterMode.Relative;
            return true;
        }

        /// <summary>
        /// The execute handler starts the async update and does not wait for it.
        /// </summary>
        private static void OnIncludeTime(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            OnIncludeTimeAsync(parameter, selection, host, site).IgnoreAwait();
        }

        /// <summary>
        /// The body contains no await, so the update finishes synchronously before the returned
        /// task completes.
        /// </summary>
        private static async Task OnIncludeTimeAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableParameter = parameter as CheckableCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            // A null Value ends the command with no change.
            if (viewModel is null || checkableParameter?.Value is null)
            {
                return;
            }
            // The unboxing cast relies on IsChecked holding a value here.
            var newValue = (bool)checkableParameter.IsChecked!;
            viewModel.IncludeTime = newValue;
            // The counterpart of the rule in OnIncludeDateAsync: clearing the time while the date
            // is off switches the date back on, so the format never loses both portions.
            if (newValue == false && viewModel.IncludeDate == false)
            {
                viewModel.IncludeDate = true;
            }
            // Applies the updated settings to every selected owner in one transaction.
            TransactUpdatedFormatterOnSelection(viewModel, selection, "Include time in the format string");
        }

        /// <summary>
        /// Unlike the other commands, this one never hides the whole control. In Relative mode it
        /// hides only the System choice and leaves the two explicit hour layouts visible.
        /// </summary>
        private static bool OnCanSetTimeFormat(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || choiceParameter is null)
            {
                return false;
            }
            // First throws if no choice carries the System value. The static choice list always
            // includes it, so the lookup succeeds for this command's own parameter.
            choiceParameter.Choices.First(x => (EditTimeValueFormatterTimeOption)x.Value == EditTimeValueFormatterTimeOption.System).Visible = viewModel.Mode != SMTimeValueFormatterMode.Relative;
            // The current layout is chosen after the System choice's visibility is set. In
            // Relative mode the chosen item can therefore be a choice that is hidden.
            choiceParameter.Chosen = viewModel.TimeOption;
            // The time layout can be edited only while the time portion is included.
            return viewModel.IncludeTime;
        }

        /// <summary>
        /// Stores the chosen time layout on the view model and then applies it to the selection.
        /// </summary>
        private static void OnSetTimeFormat(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || choiceParameter?.Value is null)
            {
                return;
            }
            // The cast relies on Chosen holding an EditTimeValueFormatterTimeOption.
            viewModel.TimeOption = (EditTimeValueFormatterTimeOption)choiceParameter.Chosen;
            TransactUpdatedFormatterOnSelection(viewModel, selection, "Set time format on the format string");
        }

        /// <summary>
        /// Uses a free ValueCommandParameter rather than a list of choices, and sets no visibility,
        /// so the control stays visible in Relative mode.
        /// </summary>
        private static bool OnCanSetFractionalSeconds(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var valueParameter = parameter as ValueCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || valueParameter is null)
            {
                return false;
            }
            // The current digit count is written into the parameter so the control shows it.
            valueParameter.Value = viewModel.FractionalSeconds;
            // Enabled when the time portion is included and the layout is System or
            // HoursMinutesSeconds. HoursMinutes disables it because that layout has no seconds.
            return viewModel.IncludeTime && viewModel.TimeOption != EditTimeValueFormatterTimeOption.HoursMinutes;
        }

        /// <summary>
        /// The execute handler starts the async update without waiting for it.
        /// </summary>
        private static void OnSetFractionalSeconds(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            OnSetFractionalSecondsAsync(parameter, selection, host, site).IgnoreAwait();
        }

        /// <summary>
        /// The body contains no await, so the update finishes synchronously.
        /// </summary>
        private static async Task OnSetFractionalSecondsAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var valueParameter = parameter as ValueCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || valueParameter?.Value is null)
            {
                return;
            }
            // The unboxing cast relies on Value being a boxed int; any other numeric type boxed
            // here would make the cast throw.
            viewModel.FractionalSeconds = (int)valueParameter.Value;
            TransactUpdatedFormatterOnSelection(viewModel, selection, "Set the number of fractional seconds in the format string");
        }

        /// <summary>
        /// Shows the current clock choice (false for 12 hour, true for 24 hour) and hides the radio
        /// group in Relative mode.
        /// </summary>
        private static bool OnCanSetClock(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choicesParameter = parameter as ChoiceCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || choicesParameter is null)
            {
                return false;
            }
            choicesParameter.Chosen = viewModel.Is24Hour;
            choicesParameter.Visible = viewModel.Mode != SMTimeValueFormatterMode.Relative;
            // The clock can be chosen only for an explicit time layout with the time included. The
            // System layout disables it.
            return viewModel.IncludeTime && viewModel.TimeOption != EditTimeValueFormatterTimeOption.System;
        }

        /// <summary>
        /// The execute handler starts the async update without waiting for it.
        /// </summary>
        private static void OnSetClock(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            OnSetClockAsync(parameter, selection, host, site).IgnoreAwait();
        }

        /// <summary>
        /// The body contains no await, so the update finishes synchronously.
        /// </summary>
        private static async Task OnSetClockAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            var viewModel = parameter.QueryService<TimeValueFormatterEditorViewModel>().FirstOrDefault();
            if (viewModel is null || choiceParameter?.Value is null)
            {
                return;
            }
            // The unboxing cast relies on Chosen being a bool, as both clock choices are.
            viewModel.Is24Hour = (bool)choiceParameter.Chosen;
            TransactUpdatedFormatterOnSelection(viewModel, selection, "Set the clock in the format string");
        }
        #endregion

        #region View Model-Source Model Updating

        /// <summary>
        /// Collects the selected owners and rebuilds each one's formatter from the editor's current
        /// fields. It commits once after the loop, so all owners change together under
        /// transactionDescription.
        /// </summary>
        private static void TransactUpdatedFormatterOnSelection(
            TimeValueFormatterEditorViewModel editorViewModel, IEnumerable<IViewModel> selection
            , string transactionDescription)
        {
            // An empty selection still opens and commits a transaction, but it changes nothing.
            var modelOwners = selection.GetSelectedModels<ITimeValueFormatterOwner>();
            // TransactionManager must be set before any command executes, because the transaction
            // is started on it.
            using (var transaction = editorViewModel.TransactionManager.BeginTransaction(transactionDescription))
            {
                foreach (var modelOwner in modelOwners)
                {
                    // An owner without a formatter is skipped; it is not given a new one.
                    if (modelOwner.ValueFormatter is null)
                    {
                        continue;
                    }
                    // Each owner's own Mode goes into the rebuild, so the same settings can
                    // produce different format strings for owners in different modes.
                    var newFormatter = editorViewModel.GetUpdatedFormatter(modelOwner.ValueFormatter);
                    modelOwner.ValueFormatter = newFormatter;
                }
                transaction.Commit();
            }
        }
        
        /// <summary>
        /// Builds a new formatter rather than changing the current one. Only the current
        /// formatter's Mode is carried over; the format string and the fractional seconds come from
        /// the view model's fields.
        /// </summary>
        internal SMTimeValueFormatter GetUpdatedFormatter(SMTimeValueFormatter currentFormatter)
        {
            // The mode is passed to the builder, which can produce a different string for the same
            // settings in each mode.
            var formatString = GetFormatString(currentFormatter.Mode);
            // FractionalSeconds is given both to the string builder and directly to the formatter
            // constructor.
            var fractionalSeconds = FractionalSeconds;
            return new SMTimeValueFormatter(formatString, fractionalSeconds,
                expandStandardFormats: true, mode: currentFormatter.Mode);
        }

        /// <summary>
        /// Copies all seven editor fields into a SimpleDateTimeFormatStringBuilder and asks it for
        /// the string in the given mode.
        /// </summary>
        private string GetFormatString(SMTimeValueFormatterMode mode)
        {
            var formatStringBuilder = new SimpleDateTimeFormatStringBuilder
            {
                IncludeDate = IncludeDate,
                DateOption = DateOption,
                YearDigits = YearDigits,
                IncludeTime = IncludeTime,
                TimeOption = TimeOption,
                Is24Hour = Is24Hour,
                FractionalSeconds = FractionalSeconds
            };
            // The builder's result is escaped before it becomes the formatter's format string.
            return StringUtilities.EscapeString(formatStringBuilder.GetFormatString(mode));
        }

        #endregion

        #region Editor State Setup

        /// <summary>
        /// Loads editor state only when exactly one owner is selected. With zero or several owners,
        /// or with one owner whose formatter is null, the previous state stays.
        /// </summary>
        internal void SetupViewModelForSelection(IEnumerable<IViewModel> selection)
        {
            var selectionAsTVFOwners = selection.GetSelectedModels<ITimeValueFormatterOwner>();
            if (!selectionAsTVFOwners.HasExactly(1))
            {
                return;
            }
            var baseFormatter = selectionAsTVFOwners.First().ValueFormatter;
            if (baseFormatter is null)
            {
                return;
            }
            // With a single formatter present, the rest of the work is parsing its format string.
            SetupViewModelWithBaseFormatter(baseFormatter);
        }

        /// <summary>
        /// Rebuilds every editor field from one formatter by parsing its format string. Fields that
        /// the parsed string does not set fall back to the defaults.
        /// </summary>
        internal void SetupViewModelWithBaseFormatter(SMTimeValueFormatter valueFormatter)
        {
            // Resetting first stops values from an earlier formatter from surviving. For example,
            // a system date format leaves YearDigits at 2 rather than at the previous owner's 4.
            ResetToDefaults();

            var formatString = valueFormatter.Format;
            var formatStringParser = new SimpleDateTimeFormatStringParser(formatString);

            IncludeDate = formatStringParser.IncludesDate;
            if (IncludeDate)
            {
                // For a system date layout the year digit count is not read, so YearDigits keeps
                // its default of 2.
                if (formatStringParser.UsesSystemDate)
                {
                    DateOption = EditTimeValueFormatterDateOption.System;
                }
                else
                {
                    DateOption = formatStringParser.IsDayBeforeMonth
                        ? EditTimeValueFormatterDateOption.DayMonthYear
                        : EditTimeValueFormatterDateOption.MonthDayYear;
                    // The year digit count is read only for explicit date orders.
                    YearDigits = formatStringParser.YearDigits;
                }
            }

            IncludeTime = formatStringParser.IncludesTime;
            FractionalSeconds = valueFormatter.FractionalSeconds;
            if (IncludeTime)
            {
                if (formatStringParser.UsesSystemTime)
                {
                    TimeOption = EditTimeValueFormatterTimeOption.System;
                }
                else
                {
                    // The presence of seconds in the string picks the layout: seconds give
                    // HoursMinutesSeconds, and no seconds give HoursMinutes.
                    TimeOption = formatStringParser.IncludesSeconds
                        ? EditTimeValueFormatterTimeOption.HoursMinutesSeconds
                        : EditTimeValueFormatterTimeOption.HoursMinutes;
                    FractionalSeconds = formatStringParser.FractionalSecondsDigitCount;
                }
                // The clock is read for both system and explicit time layouts, but only when the
                // time portion is present; otherwise it stays at 12 hour.
                Is24Hour = formatStringParser.Is24HourTime;
            }
        }

        /// <summary>
        /// Sets the fields that parsing may leave untouched: no date, System date order, 2 year
        /// digits, no time, System layout, default fractional seconds and a 12 hour clock.
        /// </summary>
        private void ResetToDefaults()
        {
            IncludeDate = false;
            DateOption = EditTimeValueFormatterDateOption.System;
            YearDigits = 2;

            IncludeTime = false;
            TimeOption = EditTimeValueFormatterTimeOption.System;
            // The fractional seconds default is read from the TimeValueFormatter dependency
            // property's metadata, so it follows that property's declared default.
            FractionalSeconds = (int)TimeValueFormatter.FractionalSecondsProperty.DefaultMetadata.DefaultValue;
            Is24Hour = false;
        }

        /// <summary>
        /// The constructor does not call ResetToDefaults. Until a setup method runs, the fields
        /// hold CLR defaults, so YearDigits is 0 here rather than 2.
        /// </summary>
        public TimeValueFormatterEditorViewModel()
        {
        }
        #endregion

        #region Viewmodel->SourceModel Bindings

        /// <summary>
        /// This parameter backs Mode; while it is null, Mode reads as Regular and ignores writes.
        /// </summary>
        public EditTimeValueFormatterCommandParameter CommandParameter { get; set; }

        /// <summary>
        /// A reference to the transaction manager containing the source model
        /// being edited by this view model
        /// </summary>
        public ITransactionManager TransactionManager { get; set; }

        #endregion
        
        #region Source Model Properties to Model Updating

        /// <summary>
        /// Mode to edit the time value formatter string for. 
        /// This is bound directly to <see cref="EditTimeValueFormatterCommandParameter.Mode"/>.
        /// Default mode is 'Regular'.
        /// </summary>
        /// <seealso cref="SMTimeValueFormatterMode"/>
        public SMTimeValueFormatterMode Mode
            {
            // Without a command parameter the mode reads as Regular.
            get => CommandParameter?.Mode ?? SMTimeValueFormatterMode.Regular;
            set
                {
                // Setting Mode while there is no command parameter stores nothing and reports no
                // error.
                if (CommandParameter != null)
                    CommandParameter.Mode = value;
                }
            }

        /// <summary>
        /// Whether the formatter includes a date portion
        /// </summary>
        public bool IncludeDate { get; set; }

        /// <summary>
        /// The formatting option for the date portion of the format string.
        /// </summary>
        public EditTimeValueFormatterDateOption DateOption { get; set; }

        /// <summary>
        /// The number of digits that describe that year portion
        /// </summary>
        public int YearDigits { get; set; }

        /// <summary>
        /// Whether the formatter includes a time-of-day portion
        /// </summary>
        public bool IncludeTime { get; set; }

        /// <summary>
        /// The formatting option for the time of day portion of the format string.
        /// </summary>
        public EditTimeValueFormatterTimeOption TimeOption { get; set; }

        /// <summary>
        /// Descriptor of how many digits specifically to display the fractional seconds.
        /// 
        /// This value is stored as a part of <see cref="SourceModel.SMTimeValueFormatter"/> 
        /// itself, and exposed here as a convenience.
        /// 
        /// </summary>
        /// <seealso cref="SMTimeValueFormatter.FractionalSeconds"/>
        public int FractionalSeconds { get; set; }

        /// <summary>
        /// Whether the clock reads out the 24 hour (military) time.
        /// </summary>
        public bool Is24Hour { get; set; }
        
        #endregion
    }
}
