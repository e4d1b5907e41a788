/*
 * Forms the shared base for sensor view models: it registers as an observer of its sensor model
 * when that model is rooted, raises DetailsChanged when asked, and builds a sensor properties
 * group holding a text box and a button styled from a lazily loaded theme resource. Subclasses
 * supply units, range and component change handling, and may extend the refresh triggers and
 * calibration details. CleanUp removes the observer registration, so it should run when the view
 * model is discarded.
 */
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    /// <summary>
    /// The common base class for all sensor view models.
    /// </summary>
    internal abstract class SensorViewModel : ConfigurationViewModel, IModelObserver, INotifyDetailsChanged
    {
        protected SensorViewModel(SensorModel model) : base(model)
        {
            // Only a rooted model gets this instance registered as an observer; an unrooted model
            // is not observed.
            if (Model.Rooted)
            {
                Model.AddObserver(this);
            }
        }

        /// <inheritdoc />
        public event EventHandler DetailsChanged;

        /// <summary>
        /// Lets subclasses tell listeners that details changed; nothing happens when no handler is
        /// attached.
        /// </summary>
        protected void RefreshDetails()
        {
            DetailsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets the physical units associated with the model.
        /// </summary>
        public abstract IUnits PhysicalUnits { get; }

        /// <summary>
        /// Gets the range of the model.
        /// </summary>
        public abstract Range<double> Range { get; }

        /// <inheritdoc />
        public override IEnumerable<string> PropertiesCausingRefresh => new List<string>
        {
            "Properties",
        };

        /// <summary>
        /// Both default to empty collections; subclasses such as the bridge sensor view model add
        /// their own entries.
        /// </summary>
        public virtual IReadOnlyCollection<string> PropertiesCausingCalibrationDetailsUpdate => Array.Empty<string>();

        public virtual IReadOnlyCollection<CalibrationDetails> CalibrationDetailsCollection => Array.Empty<CalibrationDetails>();

        public override void CleanUp()
        {
            base.CleanUp();
            // RemoveObserver is called whether or not the constructor registered this instance.
            Model.RemoveObserver(this);
        }

        /// <summary>
        /// Loaded once on first use and shared by all sensor view models; the as cast yields null
        /// if the entry is not a Style.
        /// </summary>
        private static readonly Lazy<Style> _configurationButtonStyle = new Lazy<Style>(() =>
        {
            var resourceDictionary = new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/NationalInstruments.FlexLogger.Core;component/Themes/generic.xaml")
            };
            return resourceDictionary[LumberjackCoreResourceKey.ConfigurationPaneButtonStyleKey] as Style;
        });

        private SensorModel Model => base.Model as SensorModel;

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // An unnamed group with no dialog group identifier holds the sensor properties text
            // box and the button that sets them.
            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.None, ""))
            {
                using (GroupCommands.AddSensorPropertiesLayout(context))
                {
                    context.Add(SensorPropertiesCommand.Instance, ErrorPropertiesTextBoxFactory.ForConfigurationPane);
                    context.Add(SetSensorPropertiesCommand.Instance,
                        new ShellToolBarButtonVisualFactory()
                        {
                            Style = _configurationButtonStyle.Value,
                            Padding = new SMThickness(2, 1, 2, 1)
                        });
                }
            }
        }

        public abstract void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem);

        public abstract void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem);

        /// <summary>
        /// Property change notifications from the model are ignored by this observer.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Returns true for every detach notification.
        /// </summary>
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }
    }
}
