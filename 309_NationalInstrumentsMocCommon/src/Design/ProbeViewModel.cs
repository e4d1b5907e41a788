using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// ProbeViewModel is a viewmodel for the umbrella class of probes including:
	///		BindableDataProbe, SourceDataProbe, and UITunnelDataProbe
	/// </summary>
	public class ProbeViewModel : DebugItemViewModel
	{
		#region Constructor

		public ProbeViewModel(Probe probe)
			: base(probe)
		{
			// The data element info service is attached here so UpdateDataView can find an
			// IDataElementInfo later.
			this.AttachService(new ProbeDataElementInfo(this));
		}
		#endregion

		#region Non-public Instance Methods
		protected override void AddElement(NationalInstruments.SourceModel.Element element)
		{
			base.AddElement(element);
			// The observer is started once the element is added, because the probe's envoy is
			// needed to reach the debug service.
			InitializeProbeValueObserver();
		}

		public override bool ModelDetached(NationalInstruments.SourceModel.Element modelElement)
		{
			Verifier.VerifyArgumentIsOfType<Probe>(modelElement, nameof(modelElement));
			if (Probe != modelElement)
			{
				NationalInstruments.Core.Log.ReportError(2773901405, "The detached model " + modelElement + " is not the same model " + Probe + " that " + "ProbeViewModel" + " is representing.");
			}

			// Clearing the observer unsubscribes from value changes, so a detached model stops
			// raising updates.
			ProbeValueObserver = null;
			return base.ModelDetached(modelElement);
		}

		protected void InitializeProbeValueObserver()
		{
			// No observer is made while the envoy is missing or deleted, and then HasValue stays
			// false.
			if (Probe.Envoy is { IsDeleted: false } )
			{
				ProbeValueObserver = Execution.DebugService.GetProbeValueObserver(Probe, ClonePath);
			}
		}

		#endregion
		#region Non-public Properties

		private DebugService DebugService
		{
			get { return Envoy.QueryService<DebugService>().First(); }
		}
		#endregion

		#region Protected Properites

		protected IProbeValueObserver ProbeValueObserver
		{
			get { return _probeValueObserver; }
			private set
			{
				// Assigning the same observer again returns early, which avoids a second
				// subscription and a spurious refresh.
				if (_probeValueObserver == value)
					return;

				// We need to be able to detach from value observers for two reasons:
				// 1. If the value observer is made false after being set then HandleProbeValueChanged has a chance
				// to be fired after being detached.
				// 2. To allow garbage collection to remove objects that have subscribed for ProbeValueChanged events
				// but failed to dispose of the value observer.

				// Unsubscribe earlier value observer if any
				if (_probeValueObserver != null)
				{
				    _probeValueObserver.ProbeValueChanged -= HandleProbeValueChanged;
				}

				// Subscribe new value observer and force a change
				_probeValueObserver = value;

				if (_probeValueObserver != null)
				{
				    _probeValueObserver.ProbeValueChanged += HandleProbeValueChanged;
					// Raising a change right after subscribing makes the view show the new
					// observer's current value at once.
					HandleProbeValueChanged(_probeValueObserver, new ProbeValueChangedEventArgs());
				}
			}
		}

		public object ProcessedValue
		{
			get{return HasValueProcessor() ? Value : null;}
		}
		#endregion

		#region Event Handlers
		protected virtual void HandleProbeValueChanged(object sender, ProbeValueChangedEventArgs args)
		{
			// The view is rebuilt only when there is none yet or the data type has changed;
			// UpdateDataView(false) with no view only raises notifications.
			if (_dataView == null || !DataType.Equals(_dataViewType))
			{
				UpdateDataView(false);
				NotifyPropertyChanged(nameof(TextDataType));
			}

			// Notify property changed about the change. The concrete class should
			// inherit this member function to notify additional events, but make
			// sure to call the base class's event handler when they are done.
			if (HasValueProcessor())
			{
				NotifyPropertyChanged(nameof(ProcessedValue));
			}
			else
			{
				NotifyPropertyChanged(nameof(Value));
			}

			NotifyPropertyChanged(nameof(HasValue));
			NotifyPropertyChanged(nameof(TextValue));
			NotifyPropertyChanged(nameof(LastUpdateTimeText));
			NotifyPropertyChanged(nameof(LastUpdateTime));
		}	
		#endregion

		#region IDebugItemViewModel Interface
		/// <summary>
		/// Allows a debuggingItemViewModel an item for a container to override whether the item is enabled or not.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// Probes are always enabled.
				return true;
			}
		}

		public override bool CanHaveValue
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the probe
		/// </summary>
		public Probe Probe => (Probe)Element;

		public ProbeState ProbeState
		{
			get { return Probe.ProbeState; }
			set
			{
				TransactionManager.Transact("change state", TransactionPurpose.User, () => Probe.ProbeState = value);
			}
		}

		/// <summary>
		/// Returns the last update time for the probe.
		/// </summary>
		public DateTime LastUpdateTime
		{
			// Observer time is converted to local time; with no observer this gives
			// DateTime.MinValue, but the text property only uses it when HasValue is true.
			get { return ProbeValueObserver?.LastUpdateTime.ToLocalTime() ?? default(DateTime); }
		}

		/// <summary>
		/// Returns the display string which displays the time that the
		/// value shown has been last updated.
		/// </summary>
		public override string LastUpdateTimeText
		{
			get
			{
				if (HasValue)
				{
					return LastUpdateTime.ToString(CultureInfo.CurrentCulture);
				}

				return base.LastUpdateTimeText;
			}
		}

		public string ProbeTitle
		{
			get { return Probe.ProbeTitle; }
		}

		public static readonly string NotExecutedValue = Resources.LocalizedStrings.Probe_NotExecutedDisplayValue;

		// Return the text to be displayed in the designer window for this probe.
		// IF the probe hasn't been executed yet, return a user-string for that.
		public override string TextValue
		{
			get
			{
				if (HasValue)
				{
                    return ProbeValueObserver.TextValue;
				}
				else
				{
					// A clone path whose debuggable is no longer available shows the unavailable
					// text rather than the not-executed text.
					if (Probe.Envoy?.QueryService<DebugService>().First()?.GetDebuggableAvailabilityStatus(ClonePath) == DebuggableAvailabilityStatus.NoLongerAvailable)
					{
						return Resources.LocalizedStrings.Probe_DataUnavailableDisplayValue;
					}

					return NotExecutedValue;
				}
			}
		}

		public object Value
		{
			get { return ProbeValueObserver?.Value; }
		}

		public virtual double Width 
		{
			get
			{
				return Probe.Width;
			}
		}

		public virtual double Height
		{
			get
			{
				return Probe.Height;
			}
		}

		public override bool HasValue
		{
			get { return ProbeValueObserver?.HasValue ?? false; }
		}

		public override ClonePath ClonePath
		{
			set
			{
				if (ClonePath == value)
					return;

				// Set the ClonePath
				base.ClonePath = value;

				// Update the ProbeValueObserver and fire a PropertyChanged events so the data grid is refreshed
				InitializeProbeValueObserver();
				// The data grid listens on these properties, so they are raised after the observer
				// is replaced.
				NotifyPropertyChanged(nameof(Value));
				NotifyPropertyChanged(nameof(HasValue));
			}
		}

		/// <summary>
		/// Get the projectTypeRef for the continuous value
		/// If there is a value, return its projectTypeRef, otherwise use the base to get it.
		/// </summary>
		public override ValriTor DataType
		{
			get
			{
				// The observer's type wins over the model's type whenever it is set.
				var dataType = ProbeValueObserver?.DataType ?? ValriTor.Unset;

				// Because bound variables have a spurious "Object" type in some cases,
				// we need to substitute the real type here.  The real type will only come from the observer
				if (!dataType.IsUnset())
					return dataType;

				return base.DataType;
			}
		}

		public override string DataViewIdentifier
		{
			get { return Probe.DataViewIdentifier; }
			set
			{
				TransactionManager.TransactWhenPossible(
					"Data view identifier",
					TransactionPurpose.UserInterface,
					() => Probe.DataViewIdentifier = value);
			}
		}

		public override IDataView DataView
		{
			get
			{
				if (_dataView == null)
				{
					// The view is created lazily on first access; a forced update still produces
					// nothing when the type is unset or contains void.
					UpdateDataView(true);
				}

				return _dataView;
			}
		}

		public DataDisplayFormat DisplayFormat
		{
			get { return Probe.DisplayFormat; }
			set
			{
				// This probably shouldn't be transacted as an "undoable".
				TransactionManager.TransactWhenPossible(
					"Display Format",
					TransactionPurpose.UserInterface,
					() => Probe.DisplayFormat = value);
			}
		}
		#endregion

		public override FrameworkElement DataViewVisual
		{
			get
			{
                return DataView?.View.AsFrameworkElement;
			}
		}

		#region IDebugViewModel Interface - Access to model

		private void UpdateDataView(bool force)
		{
			if (_dataView == null && !force)
			{
				NotifyPropertyChanged(nameof(DataView));
				NotifyPropertyChanged(nameof(DataViewVisual));
				return;
			}

			var dataType = DataType;
			// No viewer can be chosen for an unset or void-containing type, so the existing view
			// is kept as is.
			if (dataType.IsUnset() || dataType.IsOrContainsVoid())
			{
				return;
			}

			var elementInfo = this.QueryService<IDataElementInfo>().FirstOrDefault();
			if (elementInfo == null)
			{
				var rootedStr = Element?.Rooted == true ? "true" : "false";
				var reportError = $"Failed to find IDataElementInfo for '{GetType().FullName}' with data type '{dataType}' - Element.Rooted = {rootedStr}";
				// A missing element info is logged but not fatal; the factory lookup still runs
				// with a null info.
				NationalInstruments.Core.Log.ReportErrorInternal(3742022186u, reportError);
			}

			IDataViewFactory factory = null;
			// A stored viewer choice is used only if its factory supports the current type;
			// otherwise the default factory for the type is used.
			if (!string.IsNullOrEmpty(DataViewIdentifier))
			{
				factory = DataManagement.Design.DataViewHelpers.FindFactory(Host, DataViewIdentifier);
				// If the identifier is found but the factory doesn't support this data type reset it to null to re-find a default
				if (factory != null && factory.SupportsType(dataType, elementInfo) == DataViewSupportLevel.None)
				{
					factory = null;
				}
			}

			if (factory == null)
			{
				factory = DataManagement.Design.DataViewHelpers.FindFactories(Host, Probe.Envoy, dataType, elementInfo).FirstOrDefault();
			}

			if (factory == null)
			{
				return;
			}

			// Try to find again if it wasn't found previously.
			if (factory.Identifier != _dataViewIdentifier || force ||
				(dataType != _dataViewType && factory.SupportsType(dataType, elementInfo).HasFlag(DataViewSupportLevel.Specific)))
			{
				// Ensure the old IDataView gets unparented first
				if (_dataView != null)
				{
					// Clearing the old view's DataContext detaches it from this view model before
					// the new view replaces it.
					_dataView.View.AsFrameworkElement.DataContext = null;
				}

				_dataViewType = dataType;
				_dataViewIdentifier = factory.Identifier;
				
				// Create a new IDataView and destroy the old one.
				_dataView = factory.CreateDataView(dataType, elementInfo);
				BindDataViewToProbe(_dataView);
				if (_dataView != null)
				{
					// Creating a view also replaces the observer, so a value processor from the
					// factory takes effect; that assignment refreshes the value.
					OnDataViewCreated(factory);
				}

				if (_dataView is System.ComponentModel.INotifyPropertyChanged npc)
				{
					// A weak handler lets old views be collected without unsubscribing them.
					WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(npc, nameof(INotifyPropertyChanged.PropertyChanged), OnDataViewChanged);
				}
				

				NotifyPropertyChanged(nameof(DataView));
				NotifyPropertyChanged(nameof(DataViewVisual));
				NotifyPropertyChanged(nameof(HasValue));
			}
		}

		protected virtual void OnDataViewCreated(IDataViewFactory factory)
		{
			if (factory is IDataViewWithValueProcessorFactory valueProcessorFactory)
			{
				_valueProcessorFactory = valueProcessorFactory;
				// probe value observer will be initialized if the data viewer is created.
				ProbeValueObserver = DebugService.GetProbeValueObserver(Probe, ClonePath, valueProcessorFactory);
			}
			else
			{
				_valueProcessorFactory = null;
				// probe value observer will be initialized if the data viewer is created.
				ProbeValueObserver = DebugService.GetProbeValueObserver(Probe, ClonePath);
			}
		}

		private bool HasValueProcessor()
		{
			return _valueProcessorFactory != null;
		}

		private void OnDataViewChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(IDataView.View))
			{
				NotifyPropertyChanged(nameof(DataView));
				NotifyPropertyChanged(nameof(DataViewVisual));
				BindDataViewToProbe(DataView);
			}
		}

		private void BindDataViewToProbe(IDataView dataView)
		{
			if (dataView != null)
			{
				if (_dataView is IDataViewWithValueProcessor dataViewWithSettings)
				{
					// Views with a value processor bind to the whole view model; other views get
					// only Value as their DataContext.
					_dataView.View.AsFrameworkElement.DataContext = this;
					dataViewWithSettings.BindToViewModel(this);
				}
				else
				{
					_dataView.View.AsFrameworkElement.SetBinding(
						FrameworkElement.DataContextProperty,
						new Binding(nameof(Value)) { Source = this });
				}

				//The IsEnabled binding tells the dataViewer if it is disabled or not,
				// this is only used if it needs to change how it draws differently for an
				// enabled vs a disabled dataViewer.
				_dataView.View.AsFrameworkElement.SetBinding(
					UIElement.IsEnabledProperty,
					new Binding(nameof(HasValue))
					{
						Source = this
					});

				// Update the size of the probe.
				Probe.Width = (float)_dataView.Width;
				// The probe's stored size follows the size of each new view.
				Probe.Height = (float)_dataView.Height;
			}
		}

		#endregion
		
		/// <summary>
		/// Delete the probe.
		/// </summary>
		public override void Delete()
		{
			ProbeManager.GetProbeManager(Probe).DeleteProbe(Probe);
		}

		public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, NationalInstruments.SourceModel.TransactionItem transactionItem)
		{
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

			if (modelElement == Probe)
			{
				// If these properties changed then fire a property changed new for each of the corresponding properties on this class.
				switch (propertyName)
				{
					// These names are forwarded unchanged, so they must match this class's
					// property names.
					case "Index":
					case "ProbeTitle":
					case "Location":
					case "Position":
					case "ProbeState":
					case nameof(Probe.Width):
					case nameof(Probe.Height):
						NotifyPropertyChanged(propertyName);
						break;

					case nameof(Probe.Element):
						//We need to update the DataType getter when the element is set (as it is set on a Probe loaded from an xml.)
						UpdateDataView(false);
						break;

					case nameof(Probe.DataViewIdentifier):
						//We need to update the DataView when this property is changed.
						UpdateDataView(false);
						break;
					
					case nameof(Probe.DisplayFormat):
						// A format change forces a fresh view even when the factory and type are
						// the same.
						UpdateDataView(true);
						NotifyPropertyChanged(propertyName);
						break;

					case nameof(Probe.DataType):
                        // When the data type changes, reset display strategy if it doesn't support the new data type
                        if (DisplayFormat != null && !DisplayFormat.SupportsDataType(DataType))
                            DisplayFormat = null;

                        //We need to update the DataView when this property is changed.
                        UpdateDataView(false);
						break;
					
					case nameof(Probe.Envoy):
						// Envoy changes arrive as property transactions; the cast depends on that.
						PropertyTransactionItem propertyTransactionItem = (PropertyTransactionItem)transactionItem;
						Envoy oldEnvoy = (Envoy)propertyTransactionItem.OldValue;
						Envoy newEnvoy = (Envoy)propertyTransactionItem.NewValue;
						// The observer is rebuilt only for a new non-null envoy; a cleared envoy
						// keeps the current observer.
						if ((newEnvoy != null) && (newEnvoy != oldEnvoy))
						{
							InitializeProbeValueObserver();
						}
						break;
				}
			}
		}
		
		#region Member Variables

		private string _dataViewIdentifier;
		private ValriTor _dataViewType;
		private IDataView _dataView;
		private IProbeValueObserver _probeValueObserver;
		private IDataViewWithValueProcessorFactory _valueProcessorFactory;

		#endregion
	}
}
