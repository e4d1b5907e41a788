/*
 * Adapts a linear axis style element to a complex annotation host: it takes its designer site from
 * the hosted control's manager, and it redefines what counts as a default for grid color and grid
 * visibility according to whether the element is in Major or Minor mode. ShouldSerialize and Reset
 * treat the same two keys and modes, so a value that Reset restores is one that ShouldSerialize
 * then reports as not needing persistence. Reset hands only keys other than these two to the base
 * class.
 */
using System.ComponentModel;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal partial class ComplexAnnotationHost : ControlHostComponent
	{
		internal class ComplexAnnotationSiteAdapter : AxisControlElement.LinearAxisStyle
		{
			public ComplexAnnotationSiteAdapter(object parent, AxisControlElement owner, ElementMode mode)
				: base(parent, owner, mode)
			{
			}

			/// <summary>
			/// Returns null when there is no parent element; otherwise the site comes from the
			/// hosting component's control manager broker, not from this element itself.
			/// </summary>
			public override ISite GetSite2()
			{
				ISite site = null;
				if (ParentElement != null)
				{
					ControlHostComponent host = ParentElement as ControlHostComponent;
					ControlManager manager = host.HostedControl.Manager;
					return manager.ControlBroker.Site;
				}
				return site;
			}

			/// <summary>
			/// Grid color is persisted only when it differs from the mode's default color; other
			/// modes and keys use the base rule.
			/// </summary>
			public override bool ShouldSerialize(object valueKey)
			{
				if (valueKey == AxisControlElement.AxisStyleProvider.GridColorKey)
				{
					if (Style == ElementMode.Major)
					{
						return GridColor != DefaultMajorGridColor;
					}
					if (Style == ElementMode.Minor)
					{
						return GridColor != DefaultMinorGridColor;
					}
					return base.ShouldSerialize(valueKey);
				}
				if (valueKey == AxisControlElement.AxisStyleProvider.GridVisibleKey)
				{
					if (Style == ElementMode.Major)
					{
						// Major grids default to visible, matching Reset, so only a hidden major
						// grid is persisted.
						return !GridVisible;
					}
					if (Style == ElementMode.Minor)
					{
						// Minor grids default to hidden, so only a visible minor grid is
						// persisted.
						return GridVisible;
					}
					return base.ShouldSerialize(valueKey);
				}
				return base.ShouldSerialize(valueKey);
			}

			public override void Reset(object valueKey)
			{
				if (valueKey == AxisControlElement.AxisStyleProvider.GridColorKey)
				{
					if (Style == ElementMode.Major)
					{
						GridColor = DefaultMajorGridColor;
						return;
					}
					if (Style == ElementMode.Minor)
					{
						GridColor = DefaultMinorGridColor;
						return;
					}
				}
				else if (valueKey == AxisControlElement.AxisStyleProvider.GridVisibleKey)
				{
					if (Style == ElementMode.Major)
					{
						GridVisible = true;
						return;
					}
					if (Style == ElementMode.Minor)
					{
						GridVisible = false;
						return;
					}
				}
				else
				{
					base.Reset(valueKey);
				}
			}
		}
	}
}
