using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Provides base functionality for proxies that represent linear numeric pointers.
	/// </summary>
	[HasLocalizableResources("LinearNumericPointerProxy")]
	public class LinearNumericPointerProxy : NumericPointerProxy
	{
		/// <summary>
		/// The "Fill" brush for numeric pointers. Since they don't implement fill, this is a separate brush.
		/// </summary>
		public const string FillBrushKey = "brush01";

		/// <summary>Gets or sets the fill color on the LabVIEW Block Diagram.</summary>
		[CustomDiagramTypeId("GObjectProxy_Color")]
		public uint FillColor
		{
			get
			{
				ThrowUnsupportedIfOnHtml();
				// Numeric pointers have no fill of their own, so the colour is read from the theme
				// brush under FillBrushKey.
				return GetOverriddenThemeColor((UIElement)ProxiedObject, FillBrushKey);
			}
			set
			{
				ThrowUnsupportedIfOnHtml();
				// Setting the colour overrides only the "brush01" theme entry on this element.
				SetOverridableThemeColorProperty((UIElement)ProxiedObject, FillBrushKey, value);
			}
		}

		/// <summary>Gets or sets the scale information on the LabVIEW Block Diagram.</summary>
		[CustomDiagramTypeId("Numeric_Scale")]
		public long Scale
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					// On HTML panels the scale is handed out as a subpart reference located by its
					// runtime id property.
					return CopyControlSubpartReferenceToNativeBuffer(ScaleRuntimeIdPropertyName, "NationalInstruments.Controls.NumericScale");
				}

				return InvokeGetter<long>(() =>
				{
					DependencyObject scale = (DependencyObject)((INumericPointerControl)ProxiedObject).Scale;
					// Tagging the scale with the NumericScale proxy kind lets the reference lookup
					// pick the right proxy type.
					PanelProxyHelper.SetProxyIdentifier(scale, "NationalInstruments.Controls.NumericScale");

					// Create scale control reference if not already done so.
					if (FrontPanelViewProperties.GetRuntimeIdentifier(scale) == 0)
					{
						// The id 0 marks a scale that has never been assigned one. Assigning it
						// once here gives the scale a stable identity for later reference lookups.
						FrontPanelViewProperties.SetRuntimeIdentifier(scale, this.Owner.GetNextRuntimeIdentifier());
					}
					ControlReference numericScaleRef = this.Owner.GetControlReferenceForControl(new PlatformVisual(scale));

					// The reference is copied into a native buffer, and its address is returned as
					// a long.
					return ((IDotNetExecutionSupport)this.Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, numericScaleRef).ToInt64();
				});
			}
		}
	}
}
