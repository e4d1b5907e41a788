using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web.UI;
using NationalInstruments.NetworkVariable.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable.WebForms
{
	/// <summary>
	/// Represents a binding of a control's property
	/// to a network variable.
	/// </summary>
	///
	/// <remarks>
	/// This type is the additional information required by a
	/// <see cref="NetworkVariableBindingCollection"/> to successfully bind a
	/// control's property to a network variable.
	/// </remarks>
	public sealed class NetworkVariableBinding : NetworkVariableBindingBase, IStateManager
	{
		private const string BindingTypeViewStateKey = "BindingType";
		private static readonly NetworkVariableBindingType DefaultBindingType = NetworkVariableBindingType.Object;

		/// <summary>
		/// Instantiate a new instance of this type.
		/// </summary>
		public NetworkVariableBinding()
		{
		}

		internal override ConnectionStatus GetConnectionStatus(INetworkVariableBindingBaseContext context)
		{
			// The context is cast with 'as' and then used without a null check. The caller must
			// therefore pass a context that implements INetworkVariableBindingContext.
			var bindingContext = context as INetworkVariableBindingContext;
			return bindingContext.GetConnectionStatus(this);
		}

		/// <summary>
		/// Gets or sets the type for the
		/// data received from the network variable.
		/// </summary>
		[Category("Behavior")]
		[Description("The type for the data received from the network variable.")]
		public NetworkVariableBindingType BindingType
		{
			get { return ControlUtility.GetProperty(ViewState, BindingTypeViewStateKey, DefaultBindingType); }
			set
			{
				// The enum value is boxed for the comparison, so it is never null and this check
				// never throws.
				if (value == null) throw ExceptionBuilder.ArgumentNull(nameof(value));

				// The default is passed along with the value, which lets the helper treat a value
				// equal to DefaultBindingType differently from other values.
				// ShouldSerializeBindingType relies on that same default.
				ControlUtility.SetProperty(ViewState, BindingTypeViewStateKey, value, DefaultBindingType);
			}
		}

		/// <summary>
		/// Returns true if the BindingType property is different from the default value.
		/// </summary>
		/// <returns>True if the BindingType property is set to a non-default value.</returns>
		private bool ShouldSerializeBindingType()
		{
			// The designer calls this by naming convention to decide whether BindingType gets
			// persisted. Only non-default values are written.
			return !BindingType.Equals(DefaultBindingType);
		}

		/// <summary>
		/// Resets the BindingType property to its default value.
		/// </summary>
		private void ResetBindingType()
		{
			// The designer calls this by naming convention. It removes the entry from view state
			// instead of storing the default value, so the getter falls back to
			// DefaultBindingType.
			ControlUtility.ResetProperty(ViewState, BindingTypeViewStateKey);
		}

		/// <summary>
		/// Returns the value of the associated network variable.
		/// </summary>
		/// <returns>An object.</returns>
		public object GetData()
		{
			var context = Context as INetworkVariableBindingContext;
			if (context == null)
			{
				throw ExceptionBuilder.MustBeInBindingCollection();
			}

			return context.GetData(this);
		}

		/// <summary>
		/// Returns the value of the associated network variable.  This method throws
		/// an exception if the network variable is not connected.
		/// </summary>
		/// <returns>An object.</returns>
		public object GetValue()
		{
			var context = Context as INetworkVariableBindingContext;
			if (context == null)
			{
				throw ExceptionBuilder.MustBeInBindingCollection();
			}

			return context.GetValue(this);
		}

		/// <summary>
		/// Writes the value to the associated network variable.
		/// </summary>
		/// <param name="value">The object to set the associated network variable value to.</param>
		public void SetValue(object value)
		{
			var context = Context as INetworkVariableBindingContext;
			if (context == null)
			{
				throw ExceptionBuilder.MustBeInBindingCollection();
			}
			else if (BindingMode == NetworkVariableBindingMode.Read)
			{
				throw ExceptionBuilder.BindingReadWrite();
			}

			context.SetValue(this, value);
		}

		#region State Management

		/// <summary>
		/// Creates a StateBag
		/// </summary>
		/// <returns></returns>
		internal override IDictionary CreateStateBag()
		{
			// The state bag is created case-sensitive, so "BindingType" and any other key
			// differing only in case are stored separately.
			return new StateBag(false);
		}

		/// <summary>
		/// Gets a value indicating whether the server control is tracking its view state changes.
		/// </summary>
		/// <returns>true if the server control has started saving state changes to its view state; otherwise, false.</returns>
		bool IStateManager.IsTrackingViewState
		{
			get { return ((IStateManager)ViewState).IsTrackingViewState; }
		}

		/// <summary>
		/// Load view state of the server control.
		/// </summary>
		/// <param name="state">The state of the control, as previously saved.</param>
		void IStateManager.LoadViewState(object state)
		{
			((IStateManager)ViewState).LoadViewState(state);
		}

		/// <summary>
		/// Saves the view state of the server control.
		/// </summary>
		/// <returns>An Object that represents the server control's saved view state.</returns>
		object IStateManager.SaveViewState()
		{
			return ((IStateManager)ViewState).SaveViewState();
		}

		/// <summary>
		/// Initiate the tracking of view state changes.
		/// </summary>
		void IStateManager.TrackViewState()
		{
			((IStateManager)ViewState).TrackViewState();
		}

		#endregion
	}
}
