using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// An Extensible Command Parameter which is built based on a wire terminal's state and keeps it in sync.  If the terminal is connected to a wire, it syncs to
	/// the other side of the wire, otherwise it syncs to the terminal.
	/// </summary>
	public class TerminalCommandParameter : ISelectionChangedObserver, IModelObserver
	{
		/// <summary>
		/// When true the parameter mirrors the terminal's value; when false it mirrors only whether
		/// the terminal is wired.
		/// </summary>
		private readonly bool _syncValueFromConstant;
		private ICommandParameter _parameter;
		private WireableTerminal _terminal;
		private ViewElementViewModel _viewModel;
		private Element _connectedValueProvider;

		/// <summary>
		/// Creates an instance of <see cref="TerminalCommandParameter"/>.
		/// </summary>
		/// <param name="parameter">The command parameter to attach and sync state to.</param>
		/// <param name="terminal">The terminal to sync Command Parameter state from.</param>
		/// <param name="syncValueFromConstant">Specifies whether to sync value or checked state.</param>
		public TerminalCommandParameter(ICommandParameter parameter, WireableTerminal terminal, bool syncValueFromConstant)
		{
			_syncValueFromConstant = syncValueFromConstant;
			_parameter = parameter;
			_terminal = terminal;
		}

		/// <summary>
		/// Setting this moves the observer registration from the old provider to the new one, so at
		/// most one provider is observed at a time.
		/// </summary>
		private Element ConnectedValueProvider
		{
			get => _connectedValueProvider;
			set
			{
				// Removal needs the view model's notification manager; after Detach clears the
				// view model the old provider is only forgotten.
				if (_connectedValueProvider != null && _viewModel != null)
				{
					_viewModel.NotificationManager.RemoveObserver(_connectedValueProvider, this);
				}
				_connectedValueProvider = value;
				if (_connectedValueProvider != null)
				{
					// Assumes a view model is set; only AddObservers assigns non-null values, and
					// it runs after Attach has set one.
					_viewModel.NotificationManager.AddObserver(_connectedValueProvider, this);
				}
			}
		}

		/// <summary>
		/// Runs again whenever the terminal's connection changes, so the provider registration is
		/// replaced rather than added.
		/// </summary>
		private void AddObservers()
		{
			_viewModel.NotificationManager.AddObserver(_terminal, this);
			ConnectedValueProvider = _terminal.GetConnectedValueProvider() as Element;
		}

		/// <summary>
		/// Value order: the wired provider's value if the wire is intact, else the terminal default
		/// if the terminal is attached, else null.
		/// </summary>
		private void SyncCommandParameterState()
		{
			if (_syncValueFromConstant)
			{
				if (_parameter is IValueCommandParameter valueCommandParameter)
				{
					var connectedValueProvider = _terminal.GetConnectedValueProvider() as IConfiguredValueProvider;
					// A broken wire falls through to the terminal default, so the pane never shows
					// a value the wire cannot deliver.
					if (connectedValueProvider != null && !IsWireBroken)
					{
						// If the data types do not match attempt a conversion
						if (connectedValueProvider.Value.GetValriTor() != _terminal.DataType)
						{
							// Conversion falls back to the terminal type's default when it fails,
							// so the parameter always holds a value of the terminal's type.
							valueCommandParameter.Value = DataServices.TryConvertDataOrDefaultValue(connectedValueProvider.DataType, connectedValueProvider.Value, _terminal.DataType);
						}
						else
						{
							valueCommandParameter.Value = connectedValueProvider.Value;
						}
					}
					else if (!_terminal.IsDetached())
					{
						var targetType = _terminal.DataType;
						var defaultValueFromTerminal = _terminal.DefaultValue;
						valueCommandParameter.Value = defaultValueFromTerminal.GetValriTor() != targetType ? defaultValueFromTerminal.TryConvertDataOrDefaultValue(targetType) : defaultValueFromTerminal;
					}
					else
					{
						// A detached terminal has no meaningful default, so the value is cleared.
						valueCommandParameter.Value = null;
					}
				}
			}
			else
			{
				if (_parameter is ICheckableCommandParameter checkableCommandParameter)
				{
					checkableCommandParameter.IsChecked = _terminal.Connected;
				}
			}
		}

		/// <summary>
		/// True only when the terminal is wired to a wire whose view model reports broken; a
		/// missing view model counts as not broken.
		/// </summary>
		private bool IsWireBroken
		{
			get
			{
				if (_terminal != null && _terminal.Connected)
				{
					var connectedWireTerminal = _terminal.ConnectedTerminal as WireTerminal;
					if (connectedWireTerminal != null)
					{
						var wireViewModel = _viewModel.EditControl.TryGetViewModelForModel(connectedWireTerminal.Wire) as WireViewModel;
						if (wireViewModel != null && wireViewModel.IsBroken)
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		#region ISelectionChangedObserver Impl

		public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
		{
			// Only the first selected item is used; if it is not a ViewElementViewModel nothing is
			// observed or synced.
			_viewModel = selectedItems.FirstOrDefault() as ViewElementViewModel;
			if (_viewModel != null)
			{
				AddObservers();
				SyncCommandParameterState();
			}
		}

		/// <summary>
		/// Clearing the provider before the view model lets its setter still unregister the
		/// provider observer.
		/// </summary>
		public void Detach()
		{
			if (_viewModel != null && _terminal != null)
			{
				_viewModel.NotificationManager.RemoveObserver(_terminal, this);
			}
			ConnectedValueProvider = null;
			_parameter = null;
			_viewModel = null;
			_terminal = null;
		}

		#endregion

		#region IModelObserver Impl

		/// <summary>
		/// Called when a property of the specified model has been changed.
		/// </summary>
		/// <param name="modelElement">Model whose property has changed.</param>
		/// <param name="propertyName">Name of changed property.</param>
		/// <param name="transactionItem">Parent transaction of change or NULL if notification is not due to a model transaction.</param>
		public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Notifications arriving after Detach are ignored.
			if (_viewModel == null)
			{
				return;
			}
			var terminal = modelElement as WireableTerminal;
			// Terminal notifications matter only for a connection change; every other element is
			// treated as a possible value provider.
			if (terminal != null && terminal.Wireable != null)
			{
				if (propertyName == "ConnectedTerminal")
				{
					// re-add observers as the connected source has changed
					AddObservers();
					SyncCommandParameterState();
				}
			}
			else
			{
				var valueProvider = modelElement as IConfiguredValueProvider;
				// If the value or data type is different for a constant connected to a terminal then sync the commandParamter value.
				if(valueProvider != null && valueProvider.PropertiesThatCauseShellControlUpdate.Contains(propertyName))
				{
					SyncCommandParameterState();
				}
			}
		}

		/// <summary>
		/// Called when a model is attached to the element under observation as a component by another model (component parent).
		/// </summary>
		public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{

		}

		/// <summary>
		/// Called when a model is detached from the element under observation as a component by another model (component parent).
		/// </summary>
		public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{

		}

		/// <summary>
		/// Called when the model being observed is detached from the model store.
		/// </summary>
		/// <param name="modelElement">Model being detached.</param>
		/// <returns><see langword="true"/> if observer should be removed</returns>
		public virtual bool ModelDetached(Element modelElement)
		{
			// Returning true drops this observer once the observed model leaves the model store.
			return true;
		}
		#endregion
	}
}
