using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.CBSCommon.Controls.WrappedSyntaxEditorControl;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Design;
using NationalInstruments.IOTable;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula.AutoCompletion;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using MeasurementUnit = NationalInstruments.CBSCommon.MeasurementValueFormatter.Unit;
using CoreLocalizedStrings = NationalInstruments.Lumberjack.Core.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FormulaViewModel : BaseProcessingElementViewModel, IDisposable, IFormulaViewModel
    {
        /// <summary>
        /// The boolean graph spans -0.5 to 1.5, so the values 0 and 1 each sit half a unit inside
        /// the plot edges.
        /// </summary>
        private const double BooleanFormulaYAxisMinimum = -0.5;

        // Upper bound of range is 1.5 for best overall graphing experience for boolean formulas; see PEPT-7286
        private const double BooleanFormulaYAxisMaximum = 1.5;
        private FormulaChannelViewModel _formulaChannel;
        private string _formulaErrorDescription = String.Empty;
        private string _currentlyEnteredEditorText = String.Empty;
        private readonly PrivateMemberLock _formulaTextLock = new PrivateMemberLock("FormulaTextLock");
        /// <summary>
        /// Set to false while typed text has not yet been written to the model.
        /// </summary>
        private bool _modelEditorTextUpToDate; // Indicates if the model is up to date with _currentlyEnteredEditorText

        private readonly FormulaDataService _formulaDataService;

        // Lumberjack doesn't trim by default in tests.  This ensures that FormulaViewModel won't open popups in tests
        // where popups shouldn't be created.  Any tests walking through pop ups need to create them manually.
        private static bool _shouldSuppressAutomaticPopupsForTests = GlobalTestingState.IsInTestCode;

        // Accessor for the Formula Model
        private new FormulaModel Model => (FormulaModel) base.Model;

        // The Timer responsible for launching the Formula Analyzer.  I'm sorry. :(
        internal PlatformDispatcherTimer FormulaTimer { get; private set; }

        // Test infrastructure
        internal static bool ShouldSuppressAutomaticPopupsForTests
        {
            // Suppression applies only inside test code. Outside tests the setter has no effect on
            // what the getter returns.
            get { return GlobalTestingState.IsInTestCode && _shouldSuppressAutomaticPopupsForTests; }
            set { _shouldSuppressAutomaticPopupsForTests = value; }
        }

        // This constructor is used when a new model is added
        protected FormulaViewModel(FormulaModel model)
            : base(model)
        {
            // Producer can still be null here. In that case SetupChannel runs later from
            // ComponentAdded, when the producer channel arrives.
            if (Model.Producer != null)
            {
                SetupChannel();
            }

            _formulaDataService = new FormulaDataService(Model, FormulaController.IsValidAsFormulaConsumer,
                alias => Model.Host.ActivePefSystemManager().GetDataTypeForVisibleProducerWithPublicName(alias));
            Model.Host.GetSharedExportedValue<ProcessingElementChannelProvider>().AddChannelProvider(this);

            // This only happens if this is the first formula channel being added and the dialog didn't spawn during AddFormula.
            if (Model.ShouldShowPopup)
            {
                LaunchOpenPopupActivity();
                // Cleared after the launch, so the popup opens only once for this model.
                Model.ShouldShowPopup = false;
            }
        }

        // In the case where this is a newly added formula channel, we want to spawn a popup.  Marshalling the popup to the ui thread (since we've already
        // been placed on the UI thread) forces the popping up the Formula window to happen AFTER this formula has been completely added (since we're on
        // the UI thread, the popup activity will be started after the current message-processing activity), preventing a race between two simultaneous
        // popups.  Really, though, this path should only be exercised once - when the first formula is being created.  Any others will spawn their popups
        // directly as a result of opening new
        private void LaunchOpenPopupActivity()
        {
            if (ShouldSuppressAutomaticPopupsForTests)
            {
                return;
            }

            // Any dialog still open is closed before the new popup is requested.
            if (LastOpenedDialog != null)
            {
                LastOpenedDialog.Close();
            }

            // The activity is queued to the UI thread and runs after the current message finishes.
            // Channels[0] requires that SetupChannel has already added the formula channel by
            // then.
            Model.Host.GetSharedExportedValue<IScheduledActivityManager>()
                 .RunUIActivityAsync(AsyncTaskPriorityToken.WorkerNormal,
                                     "Open popup on adding a formula channel",
                                     () =>
                                     {
                                         OnPopupRequestedForChannelRow(Channels[0]);
                                     })
                 .IgnoreAwait();
        }

        /// <summary>
        /// Use Create rather than the constructor, so Initialize runs on a fully constructed
        /// instance.
        /// </summary>
        public static FormulaViewModel Create(FormulaModel model)
        {
            FormulaViewModel viewModel = new FormulaViewModel(model);
            viewModel.Initialize();
            return viewModel;
        }

        // Setup to occur any time a Producer has been set on the model
        private void SetupChannel()
        {
            _formulaChannel = new FormulaChannelViewModel(Model);

            // Channel details, editor text and the up-to-date flag are set together under the
            // lock, so a reader never sees the editor text and the flag disagree.
            using (_formulaTextLock.Acquire())
            {
                _formulaChannel.ChannelDetails = Model.FormulaText;

                AddDetailedConfigurationAttribute(_formulaChannel, CalculatedChannelFeatureToggles.IsFormulaChannelsBatchChannelConfigurationEnabled);

                _currentlyEnteredEditorText = Model.FormulaText;
                _modelEditorTextUpToDate = true;
            }

            FormulaTimer = new PlatformDispatcherTimer(
                TimeSpan.FromMilliseconds(500),
                PlatformDispatcher.Current,
                PlatformDispatcherPriority.Normal,
                OnTimeForReparse);

            // The description is seeded from the current errors before subscribing, so it is
            // correct even if no change event follows. The weak handler keeps ErrorManager from
            // holding this view model alive.
            _formulaErrorDescription = GetFirstErrorMessageString(Model.Errors);
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(Model.ErrorManager, nameof(INotifyPropertyChanged.PropertyChanged), OnPropertyChanged);

            // The channel is added last, so observers of Channels only see it after text, timer
            // and error handling are set up.
            Channels.Add(_formulaChannel);
        }

        protected override void OnChannelDeleted(object sender, EventArgs e)
        {
            base.OnChannelDeleted(sender, e);

            // The transaction is null when no new transaction was started here, so Commit runs
            // only for a transaction this call opened.
            using (var tx = Model.Host.GetActiveChannelProcessingElementSubsystemOwner().TransactionManager.BeginTransactionIfNecessary("Remove formula provider"))
            {
                // FormulaModel removes all references to it from Host, but automatically
                // removing the provider while the alias controller is iterating references
                // and remapping will break the iteration AND leave the provider around for the
                // other formulas that were being remapped.
                Model.Host.RemoveChannelProvider(Model);
                // The refresh runs after the transaction completes, once the provider removal is
                // applied, so producer errors are rebuilt without this formula.
                Model.TransactionManager.AttachNamedPostTransactionSideEffect(this, "OnChannelDeleted", () => Model.ErrorManager.RefreshProducerErrorMessages());
                tx?.Commit();
            }
        }

        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            // Only a producer channel component triggers setup. Other components are ignored.
            var producer = newComponent as ProducerSubsystemChannel;

            if (producer != null)
            {
                SetupChannel();
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Editor text is refreshed from the model only while no typed text is pending.
            // Otherwise a model change arriving during the 500 ms wait would overwrite what the
            // user is still typing.
            if (propertyName == nameof(FormulaModel.FormulaText) && _modelEditorTextUpToDate)
            {
                using (_formulaTextLock.Acquire())
                {
                    var formulaText = Model.FormulaText;
                    _formulaChannel.ChannelDetails = formulaText;
                    _currentlyEnteredEditorText = formulaText;
                }
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FormulaErrorManager.Errors))
            {
                _formulaErrorDescription = GetFirstErrorMessageString(Model.Errors);
                // Commands re-query CanExecute, because their state depends on the new errors.
                CommandExtensions.InvalidateRequerySuggested();
            }
        }

        public override void ModelRemoved()
        {
            base.ModelRemoved();
            // The order is: stop providing channels, drop the channel, stop observing the model,
            // then clear the reported and controller messages.
            Model.Host.GetSharedExportedValue<ProcessingElementChannelProvider>().RemoveChannelProvider(this);
            Channels.Clear();
            Model.RemoveObserver(this);

            Model.ErrorManager.ClearReportedMessages();
            var controller = (IFormulaController)Model.GetController();
            // The controller may be absent. Clearing is started and not awaited.
            controller?.ClearAllMessagesAsync().IgnoreAwait();
        }

        public void RemapAlias(string oldAlias, string newAlias)
        {
            using (var tx = Model.TransactionManager.BeginTransaction("Remap channels"))
            {
                // The actual renaming of producers is performed by a TransactionItem, which will fire a message to the Channel Controller telling it
                // to clean up any broken references to the old producer name. However, the Formula Controller will then re-validate the formula text
                // against the controller, which won't have the new name.  This puts an outdated value in the Error Manager, even though the formula
                // text will be completely up-to-date after this method concludes.  We avoid this problem by making the rename and then re-validating
                // the formula text against the controller.  The messages from both sources are combined into one pass, then once the Renaming TransactionItem
                // causes the controller's error messages to be cleared, they're added back in and the controller errors show up again.  This prevents an
                // intermediate state where the errors are displayed but the Renaming TransactionItem hasn't yet run, and also deals with validation messages
                // behind the scenes automatically.
                Model.RemapAlias(oldAlias, newAlias);

                tx.Commit();
            }
        }

        /// <summary>
        /// Picks the message to show by kind: error, then warning, then information, and otherwise
        /// the first message. For example, [Info, Warning, Error] shows the Error, and a list with
        /// none of these kinds shows the first entry. A null or empty list gives an empty string.
        /// </summary>
        private static string GetFirstErrorMessageString(IList<ISyntaxDiagnosticMessage> messages)
        {
            if (messages == null || messages.Count == 0)
            {
                return string.Empty;
            }

            // We prioritize errors, then warnings, and finally info messages. If there are no messages with high enough priority then the first message will default.
            return ((messages.FirstOrDefault(m => m.ErrorCode.GetErrorKind() == ErrorKind.Error)) ??
                   // Order of importance for warnings.
                   (messages.FirstOrDefault(m => m.ErrorCode.GetErrorKind() == ErrorKind.Warning)) ??
                   (messages.FirstOrDefault(m => m.ErrorCode.GetErrorKind() == ErrorKind.Information)) ??
                   messages.First())
                    .BuildDescription();
        }

        #region IChannelProvider

        public override string ChannelProviderName => "Formulas";

        #endregion

        #region ViewModel Properties

        #region Header and Config Tab Properties

        internal string CurrentlyEnteredEditorText
        {
            get { return _currentlyEnteredEditorText; }
            // Each keystroke restarts the timer, so the model is written only after 500 ms without
            // typing. For example, keys 100 ms apart produce one write, 500 ms after the last key.
            // Until then the model still holds the old formula.
            set
            {
                using (_formulaTextLock.Acquire())
                {
                    _currentlyEnteredEditorText = value;
                    _modelEditorTextUpToDate = false;
                    FormulaTimer.Stop();
                    FormulaTimer.Start();
                }
            }
        }

        public string Description
        {
            get { return Model.Producer?.Description; }
            set
            {
                // Without a producer the set is ignored and the getter returns null.
                if (Model.Producer == null)
                {
                    return;
                }

                using (var tx = Model.TransactionManager.BeginTransaction("Set description"))
                {
                    // The text is mapped to its best fit in the default encoding before it is
                    // stored.
                    Model.Producer.Description = value.GetBestFitMappedStringInDefaultEncoding();
                    tx.Commit();
                }
            }
        }

        public string Unit
        {
            get { return Model.Producer?.Units; }
            set
            {
                if (Model.Producer == null)
                {
                    return;
                }

                using (var tx = Model.TransactionManager.BeginTransaction("Set unit"))
                {
                    var metricUnit = value.GetBestFitMappedStringInDefaultEncoding();
                    Model.Producer.Units = metricUnit;

                    tx.Commit();
                }

                // Units are pushed to the channel after the commit, using the stored value that
                // has already been mapped.
                _formulaChannel.UpdateUnits(new UnscaledCustomUnits(Model.Producer.Units));
            }
        }


        #endregion

        #endregion

        #region MVVM Logic

        // Tick of the formula timer; pipe currently typed formula into Formula model.
        private void OnTimeForReparse(object state, EventArgs eventArgs)
        {
            // The timer is stopped first, so each burst of typing commits exactly once. Only the
            // next edit restarts it.
            FormulaTimer.Stop();

            using (var tx = Model.TransactionManager.BeginTransaction("Formula string changed"))
            {
                Model.FormulaText = _currentlyEnteredEditorText;
                // Once the flag is true again, later changes to the model's FormulaText, such as
                // undo or a remap, flow back into the editor through ModelPropertyChanged.
                _modelEditorTextUpToDate = true;
                tx.Commit();
            }
        }

        // Called as a PostTransaction by a Producer when it has possession of a formula.  This means that any time a message is added to the
        // controller error messages, it will need to be added here as well.  There are no concerns regarding producers stealing errors from
        // consumer channels, because an error no longer stays on its original producer when it has been stolen away.
        protected override void ErrorAdded(IMessage message)
        {
            _formulaChannel.AddError(message);
        }

        // Called as a PostTransaction by a Producer when it no longer has possession of a formula.  This means that any time a message is
        // removed from the controller error messages, it will need to be removed here as well.  There are no concerns regarding producers giving
        // errors to consumer channels, because an error no longer stays on its original producer when it will be given to a consumer channel
        // instead.
        protected override void ErrorRemoved(IMessage message)
        {
            _formulaChannel.RemoveError(message);
        }
        #endregion


        #region Configuration Tab

        public override IReadOnlyList<IConfigurationDialogTabDefinition> GetTabDefinitionsForSettingsConfigurationDialog(DocumentEditSite editSite, IConfigurationDialogTarget dialogTarget, RelayCommand closeCommand)
        {
            var formulaChannelProducerController = (IFormulaController) Model.GetController();
            // Old controller messages are cleared when the dialog opens. The clearing is not
            // awaited.
            formulaChannelProducerController?.ClearMessagesIfOldAsync().IgnoreAwait();
            return new List<IConfigurationDialogTabDefinition>
            {
                FormulaConfigurationTabDefinition.Instance,
                AlarmConfigurationTabDefinition.Instance,
            };
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (SelectionContextDialogSections.AddContentBuilder(context, SelectionContextDialogGroupIdentifier.General))
            {
                context.Add(FormulaCommands.SetFormulaFullNameCommand, ErrorTextBoxFactory.ForConfigurationPane);

                // The unit field exists only for inline channel expressions.
                if (Model.FormulaProducerType == FormulaProducerType.InlineChannelExpression)
                {
                    context.Add(FormulaCommands.GenericTextCommand
                                               .SetParameter(new TextChanger(() => Unit, text => { Unit = text; }))
                                               .SetLabelTitle(LocalizedStrings.Formula_Label_Unit)
                                               .SetUniqueId("FormulaViewModel.LabelUnit"), ErrorTextBoxFactory.ForConfigurationPane);
                }

                context.Add(FormulaCommands.GenericTextCommand
                                           .SetParameter(new TextChanger(() => Description, text => { Description = text; }))
                                           .SetLabelTitle(LocalizedStrings.Formula_Label_Description)
                                           .SetUniqueId("FormulaViewModel.LabelDescription"), ErrorTextBoxFactory.ForConfigurationPane);
            }

            using (SelectionContextDialogSections.AddContentBuilder(context, SelectionContextDialogGroupIdentifier.Graph))
            {
                var formula = Model.Producer;

                if (formula != null)
                {
                    ChannelGraphFactory graphFactory;
                    // Boolean formulas get a fixed, unitless range. All other formulas use the
                    // factory's default range.
                    if (Model.FormulaProducerType == FormulaProducerType.BooleanFormula)
                    {
                        // For reasons of convenience, we'll set a constant graph range to capture the boolean values.
                        graphFactory = new ChannelGraphFactory(
                            formula.FullName,
                            Model.Host,
                            UnitsFactory.CreateMetricUnits(MeasurementUnit.None),
                            new Range<double>(BooleanFormulaYAxisMinimum, BooleanFormulaYAxisMaximum),
                            _formulaChannel.AlarmRanges)
                        {
                            GraphHeight = 261,
                            GraphConfigurationProvider = _formulaChannel
                        };
                    }
                    else
                    {
                        graphFactory = new ChannelGraphFactory(formula.FullName, Model.Host, _formulaChannel.AlarmRanges)
                        {
                            GraphHeight = 261,
                            GraphConfigurationProvider = _formulaChannel,
                        };
                    }

                    CommonCommands.AddGraphCommand(context, graphFactory);
                }
            }

            using (SelectionContextDialogSections.AddContentBuilder(context, SelectionContextDialogGroupIdentifier.Content, CoreLocalizedStrings.ConfigurationTabName))
            {
                context.Add(
                    FormulaCommands.GenericTextCommand
                                   .SetParameter(new TextChanger(() => CurrentlyEnteredEditorText, text => { CurrentlyEnteredEditorText = text; }))
                                   .SetLabelTitle(LocalizedStrings.Formula_Label_FormulaText)
                                   .SetUniqueId("FormulaViewModel.TextAlignmentLeft"),
                              new ErrorVisualFactory(new WrappedSyntaxEditorFactory(new FormulaLanguage(_formulaDataService, Model.FormulaProducerType))
                              {
                                  UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                                  Width = Double.NaN
                              }) { IsForConfigurationPane = true });

                context.Add(FormulaCommands.GenericTextCommand
                                           .SetParameter(new TextChanger(() => _formulaErrorDescription, text => { })),
                           new StaticTextFactory
                           {
                               CreateLabel = false,
                               Margin = new SMThickness(0, 4, 5, 5),
                               TextAlignment = TextAlignment.Left,
                               TextWrapping = TextWrapping.Wrap
                           });

                context.Add(FormulaCommands.FormulaMoreInformationCommand,
                           new StaticTextFactory
                           {
                               CreateLabel = false,
                               Text = LocalizedStrings.Formula_MoreInformation,
                               TextWrapping = TextWrapping.Wrap
                           });
                context.Add(new FormulaMoreInformationLinkTextCommand(), new HyperlinkButtonFactory());

                // The remap button is offered only when Complete readiness is allowed.
                if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Complete))
                {
                    context.Add(FormulaCommands.RemapPopupCommand.SetParameter(new RemapperViewModel(_formulaDataService)), ButtonFactory.ForConfigurationPane);
                }
            }
        }

        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer exists only after SetupChannel has run, hence the null check.
                FormulaTimer?.Dispose();
                Channels?.Dispose();
            }
        }

        #endregion
    }
}
