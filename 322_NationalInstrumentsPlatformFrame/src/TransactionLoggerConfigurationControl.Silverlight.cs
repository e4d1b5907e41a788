/*
 * Lets the user switch the composition container between a default and a configurable transaction
 * logger, and set up the configurable one. On first load both loggers are created from the
 * container, and the default one is composed in with its part kept in _oldPart. The check box
 * handler swaps that part for the chosen logger and makes it the data context, which the timing
 * buttons read. The combo boxes set the configurable logger's condition mode and message output,
 * and they do nothing before the first load.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.Composition;
using NationalInstruments.Core;


namespace NationalInstruments.PlatformFramework.Diagnostics
{
    public partial class TransactionLoggerConfigurationControl : UserControl
    {
        bool _loaded;
        NationalInstruments.SourceModel.DefaultTransactionLogger _defaultLogger;
        ConfigurableTransactionLogger _configurableLogger;
        /// <summary>
        /// This is the part currently composed for the logger; each swap removes it before adding
        /// the new one, so the previous logger's part leaves the container.
        /// </summary>
        System.ComponentModel.Composition.Primitives.ComposablePart _oldPart;

        public TransactionLoggerConfigurationControl()
        {
            InitializeComponent();

            // Both tabs follow the enable check box, so conditions and diagnostics are editable
            // only while logging is checked.
            var binding = new System.Windows.Data.Binding("IsChecked");
            binding.Source = _cbEnableLogging;
            _conditionsTab.SetBinding(TabItem.IsEnabledProperty, binding);
            _diagnosticsTab.SetBinding(TabItem.IsEnabledProperty, binding);
            this.Loaded += new RoutedEventHandler(ConfigurationControlLoaded);
            
        }

        /// <summary>
        /// Composition imports this value, and it must be set before Loaded fires because the load
        /// handler uses its container.
        /// </summary>
        [System.ComponentModel.Composition.Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        public bool LoggingEnabled
        {
            get
            {
                return _cbEnableLogging.IsChecked.Value;
            }
            set
            {
                _cbEnableLogging.IsChecked = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void ConfigurationControlLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree; the flag keeps the
            // loggers from being created and composed twice.
            if (!_loaded)
            {
                _defaultLogger = Host.CompositionContainer.CreateInstance<NationalInstruments.SourceModel.DefaultTransactionLogger>();
                _configurableLogger = Host.CompositionContainer.CreateInstance<ConfigurableTransactionLogger>();

                var batch = new System.ComponentModel.Composition.Hosting.CompositionBatch();
                _oldPart = System.ComponentModel.Composition.AttributedModelServices.AddPart(batch, _defaultLogger);
                
                Host.CompositionContainer.Compose(batch);

                _loaded = true;
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_configurableLogger == null)
                return;

            var comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                var item = comboBox.SelectedItem as ComboBoxItem;
                if (item != null)
                {
                    var content = item.Content as string;
                    // Only the exact text "all" turns on PassAllConditions; any other item, or
                    // content that is not a string, turns it off.
                    if (content == "all")
                        _configurableLogger.PassAllConditions = true;
                    else
                        _configurableLogger.PassAllConditions = false;
                }
            }
        }

        void EnableLogging(bool? enable)
        {
            // True selects the configurable logger and false selects the default one.
            NationalInstruments.SourceModel.TransactionLogger logger = enable.Value ? _configurableLogger as NationalInstruments.SourceModel.TransactionLogger :
                _defaultLogger as NationalInstruments.SourceModel.TransactionLogger;
            var batch = new System.ComponentModel.Composition.Hosting.CompositionBatch();
            // This depends on _oldPart being set by the load handler, so it must not run before
            // the control has loaded.
            batch.RemovePart(_oldPart);
            _oldPart = System.ComponentModel.Composition.AttributedModelServices.AddPart(batch, logger);
            
            Host.CompositionContainer.Compose(batch);

            // The timing buttons find a ConfigurableTransactionLogger here only while logging is
            // enabled; otherwise they do nothing.
            this.DataContext = logger;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                EnableLogging(checkBox.IsChecked);
            }
        }

        private void ShowTimings_Click(object sender, RoutedEventArgs e)
        {
            var logger = this.DataContext as ConfigurableTransactionLogger;
            if (logger != null)
            {
                logger.LogRuleTimes();
            }
        }

        private void ResetTimings_Click(object sender, RoutedEventArgs e)
        {
            var logger = this.DataContext as ConfigurableTransactionLogger;
            if (logger != null)
            {
                logger.ResetRuleTimes();
            }
        }

        private void ComboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            if (_configurableLogger == null)
                return;

            var comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                var item = comboBox.SelectedItem as ComboBoxItem;
                if (item != null)
                {
                    var content = item.Content.ToString();
                    // "Output Window" sends each message to the debug host under "Transactions"
                    // with a newline appended; any other choice discards messages.
                    if (content == "Output Window")
                    {
                        _configurableLogger.LogMessageAction = (msg) => { DebugHostSupport.LogMessage(new DebugMessage("Transactions", DebugMessageSeverity.Info, msg + "\n")); };
                    }
                    else
                    {
                        _configurableLogger.LogMessageAction = (msg) => { };
                    }
                }
            }
            
        }
    }
}
