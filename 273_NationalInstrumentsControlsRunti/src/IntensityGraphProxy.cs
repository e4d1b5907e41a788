using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.Composition;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Control proxy for Intensity graph.
	/// </summary>
	[HiddenInClassHierarchy]
	[HasLocalizableResources(nameof(IntensityGraphProxy))]
	public class IntensityGraphProxy : IntensityGraphBaseProxy
	{
		private const string _valuePropertyName = "Value";

		/// <summary>
		/// Value property of the intensity graph.
		/// </summary>
		[GetTypeForDynamicPropertySymbol("DataSource")]
		public object ValueSignaling
		{
			set
			{
				if (IsOnHtmlPanel)
				{
					// pass data as IntPtr in 32bit or 64bit.
					SetPackedHtmlValueSignalingProperty(_valuePropertyName, ValueTypeDescriptor, new System.IntPtr((long)value));
				}
				else
				{
					// The data is converted before dispatch so the UI-thread work is a single
					// assignment.
					var data = GetDataSource(value);
					ForceInvokeSetter(() =>
					{
						View.DataSource = data;
					},
					false, true, nameof(ValueSignaling));
				}
			}
		}

		/// <summary>
		/// Value property of the intensity graph.
		/// </summary>
		[GetTypeForDynamicPropertySymbol("DataSource")]
		public object Value
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					return GetHtmlProperty(_valuePropertyName, ValueTypeDescriptor).ToInt64();
				}
				else
				{
					return InvokeGetter(GetRuntimeDataFromView);
				}
			}
			set
			{
				if (IsOnHtmlPanel)
				{
					// pass data as IntPtr in 32bit or 64bit.
					SetPackedHtmlValueProperty(_valuePropertyName, ValueTypeDescriptor, new System.IntPtr((long)value));
				}
				else
				{
					var data = GetDataSource(value);
					ForceInvokeSetter(
						() =>
						{
							// Value-changed events are suppressed for a plain Value write, unlike
							// ValueSignaling, which lets them fire; Owner may be null, in which
							// case the using block disposes nothing.
							using (Owner?.DisableValueChangedEvents())
							{
								View.DataSource = data;
							}
						},
						false,
						true,
						_valuePropertyName);
				}
			}
		}
	}
}
