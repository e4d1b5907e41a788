using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Control proxy for IntensityGraphBase controls. Provides access to the graph's X/Y scales and color scale.
	/// </summary>
	[HasLocalizableResources(nameof(IntensityGraphBaseProxy))]
	public class IntensityGraphBaseProxy : GraphBaseProxy
	{
		/// <summary>
		/// Name of the GObject attached property for the runtime color scale id.
		/// </summary>
		public const string ColorScaleRuntimeIdPropertyName = "ColorScale_RuntimeId";

		/// <summary>
		/// Property painted horizontal scale.
		/// </summary>
		[CustomDiagramTypeId("CartesianGraphProxy_Scale")]
		public long XScale
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					// On an HTML panel the scale lives in the page, so the reference is built from
					// the runtime id attached property instead of a WPF axis object.
					DependencyProperty hoveringProperty = RuntimeAttachedProperties.RangeProxyTypeDescriptorProperty;
					return CopyControlSubpartReferenceToNativeBuffer(
						"XScale_RuntimeId",
						"NationalInstruments.Controls.AxisDouble",
						ProxiedObject,
						hoveringProperty.ToEnumerable());
				}
				else
				{
					return InvokeGetter(() =>
					{
						// We need to give a proxyIdentifier to Intensitygraph.Xscale in the case where its proxying another intensity graph.
						// We set the RuntimeId if it has not been set before 
						DependencyObject xAxis = (DependencyObject)((IntensityGraph)ProxiedObject).HorizontalAxis;
						// The proxy identifier is set on every call so the axis resolves as an
						// AxisDouble reference even when the graph proxies another graph.
						PanelProxyHelper.SetProxyIdentifier(xAxis, "NationalInstruments.Controls.AxisDouble");
						// A runtime identifier of zero means unassigned; assigning one only then
						// keeps repeated reads returning the same reference.
						if (FrontPanelViewProperties.GetRuntimeIdentifier(xAxis) == 0)
						{
							FrontPanelViewProperties.SetRuntimeIdentifier(xAxis, Owner.GetNextRuntimeIdentifier());
						}

						// The reference is looked up after the identifier is assigned, since the
						// owner keys control references on it.
						ControlReference reference = Owner.GetControlReferenceForControl(new PlatformVisual(xAxis));
						return ((IDotNetExecutionSupport)Owner.ExecutableFunction)
							.CopyToNativeBuffer(ReferenceTypeString, reference).ToInt64();
					});
				}
			}
		}

		/// <summary>
		/// Property painted vertical scale.
		/// </summary>
		[CustomDiagramTypeId("CartesianGraphProxy_Scale")]
		public long YScale
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					DependencyProperty hoveringProperty = RuntimeAttachedProperties.RangeProxyTypeDescriptorProperty;
					return CopyControlSubpartReferenceToNativeBuffer(
						"YScale_RuntimeId",
						"NationalInstruments.Controls.AxisDouble",
						ProxiedObject,
						hoveringProperty.ToEnumerable());
				}
				else
				{
					return InvokeGetter(() =>
					{
						// We need to give a proxyIdentifier to Intensitygraph.Yscale, in the case where its proxying another intensity graph.
						// We set the RuntimeId if it has not been set before 
						DependencyObject yAxis = (DependencyObject)((IntensityGraph)ProxiedObject).VerticalAxis;
						// Same rule as XScale: tag the vertical axis as AxisDouble before looking
						// up its reference.
						PanelProxyHelper.SetProxyIdentifier(yAxis, "NationalInstruments.Controls.AxisDouble");
						// Zero means unassigned, so an existing identifier is kept and the
						// reference stays stable across reads.
						if (FrontPanelViewProperties.GetRuntimeIdentifier(yAxis) == 0)
						{
							FrontPanelViewProperties.SetRuntimeIdentifier(yAxis, Owner.GetNextRuntimeIdentifier());
						}

						ControlReference reference = Owner.GetControlReferenceForControl(new PlatformVisual(yAxis));
						return ((IDotNetExecutionSupport)Owner.ExecutableFunction)
							.CopyToNativeBuffer(ReferenceTypeString, reference).ToInt64();
					});
				}
			}
		}

		/// <summary>
		/// Property painted color scale.
		/// </summary>
		[CustomDiagramTypeId("IntensityGraphProxy_ColorScale")]
		public long ColorScale
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					DependencyProperty hoveringProperty = RuntimeAttachedProperties.RangeProxyTypeDescriptorProperty;
					return CopyControlSubpartReferenceToNativeBuffer(
						ColorScaleRuntimeIdPropertyName,
						"NationalInstruments.Controls.ColorScaleDouble",
						ProxiedObject,
						hoveringProperty.ToEnumerable());
				}
				else
				{
					return InvokeGetter(() =>
					{
						// We need to give a proxyIdentifier to Intensitygraph.ColorScale, in the case where its proxying another intensity graph.
						// We set the RuntimeId if it has not been set before 
						DependencyObject colorScale = (DependencyObject)((IntensityGraph)ProxiedObject).ColorScale;
						// The color scale is tagged ColorScaleDouble, not AxisDouble, so it
						// resolves to the color scale proxy type.
						PanelProxyHelper.SetProxyIdentifier(colorScale, "NationalInstruments.Controls.ColorScaleDouble");
						if (FrontPanelViewProperties.GetRuntimeIdentifier(colorScale) == 0)
						{
							// Assigning only when zero keeps one identifier per color scale for
							// the life of the owner.
							FrontPanelViewProperties.SetRuntimeIdentifier(colorScale, Owner.GetNextRuntimeIdentifier());
						}

						ControlReference reference = Owner.GetControlReferenceForControl(new PlatformVisual(colorScale));
						return ((IDotNetExecutionSupport)Owner.ExecutableFunction)
							.CopyToNativeBuffer(ReferenceTypeString, reference).ToInt64();
					});
				}
			}
		}

		/// <inheritdoc />
		protected override string GetJavaScriptPropertyName(string bindingPropertyName)
		{
			// The native DataSource property is exposed to the HTML side under the name Value.
			if (bindingPropertyName == "DataSource")
			{
				return "Value";
			}
			else
			{
				return base.GetJavaScriptPropertyName(bindingPropertyName);
			}
		}

		/// <inheritdoc />
		protected override string GetNativePropertyName(string javaScriptPropertyName)
		{
			// Both casings of the JavaScript name map back to DataSource, the inverse of the
			// mapping above.
			if (javaScriptPropertyName == "Value"
				|| javaScriptPropertyName == "value")
			{
				return "DataSource";
			}
			else
			{
				return base.GetNativePropertyName(javaScriptPropertyName);
			}
		}
	}
}
