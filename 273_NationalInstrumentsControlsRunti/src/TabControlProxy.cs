/*
 * Exposes a tab control to the caller with two separate indexes: ActiveTab, kept as a runtime
 * attached property and range-checked, and Value, the view's SelectedIndex, where negative input
 * is clamped to 0. Tab reads ActiveTab, finds or creates the proxy for that tab item, points the
 * item proxy back at this proxy, and copies the control reference into a native buffer. On an HTML
 * panel each property goes to the HTML side instead. The two name overrides map the native
 * SelectedIndex to the script name Value and back.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// TabControlProxy is a class that is exported for access from LabVIEW.
	/// </summary>
	[HasLocalizableResources("TabControlProxy")]
	public class TabControlProxy : ControlProxy
	{
		/// <summary>
		/// Subpart property name used on HTML panels to find the active tab's item reference.
		/// </summary>
		private const string ActiveTabRuntimeIdPropertyName = "ActiveTab_RuntimeId";

        /// <summary>
        /// Gets or sets the currently active tab on the control.
        /// </summary>
        public int ActiveTab
        {
            get
            {
				if (IsOnHtmlPanel)
				{
					return GetHtmlProperty<int>("ActiveTab");
				}

				return InvokeGetter(() => RuntimeAttachedProperties.GetActiveTab(ProxiedObject));
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty("ActiveTab", value, true);
                    return;
                }

                ForceInvokeSetter(() => 
                {
                    int count = View.Items.Count;
                    // Valid indexes run from 0 to count minus 1; with 3 tabs, a value of 3 or -1
                    // throws before the attached property changes.
                    if (value < 0 || value >= count)
                    {
                        throw new NIErrorException(363555);
                    }

                    RuntimeAttachedProperties.SetActiveTab(ProxiedObject, value);
                }, false, true, "ActiveTab");
            }
        }

        /// <summary>
        /// Gets the reference to the LVTabItem at the current ActiveTab index.
        /// </summary>
		[CustomDiagramTypeIdAttribute("TabControlProxy_Tab")]
        public long Tab
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return base.CopyControlSubpartReferenceToNativeBuffer(ActiveTabRuntimeIdPropertyName, TabItemProxyFactory.ProxyKind);
                }

                return InvokeGetter(() =>
                {
                    // Reads through the ActiveTab property, so the index comes from the attached
                    // property rather than SelectedIndex.
                    int currentDisplayedIndex = ActiveTab;
                    int count = View.Items.Count;
                    if (currentDisplayedIndex < 0 || currentDisplayedIndex >= count)
                    {
                        // Uses a different error code from the ActiveTab setter for an
                        // out-of-range index.
                        throw new NIErrorException(363556);
                    }

                    LVTabItem item = View.Items[currentDisplayedIndex].UnwrapTo<LVTabItem>();
                    var panelExecutable = ControlReferenceExports.GetExecutableFromControl(this);
                    ControlProxyInfo controlProxyInfo =
                        ControlReferenceExports.FindOrCreateControlProxyInfo(new PlatformVisual(item), panelExecutable);
                    ((TabItemProxy)controlProxyInfo.ControlReferenceProxy).TabControlProxy = this;
                    ControlReference controlReference = controlProxyInfo.ControlReference;
                    IDotNetExecutionSupport executionSupport = (IDotNetExecutionSupport)this.Owner.ExecutableFunction;
                    // The reference is copied as the shared reference type and returned as a
                    // pointer widened to long.
                    return (long)executionSupport.CopyToNativeBuffer(ReferenceTypeString, controlReference);
                });
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected tab on the control.
        /// </summary>
        public int Value
        {
            get
            {
				if (IsOnHtmlPanel)
				{
					return GetHtmlProperty<int>("Value");
				}

				return InvokeGetter(() => View.SelectedIndex);
            }
            set
            {
				if (IsOnHtmlPanel)
				{
					SetPackedHtmlValueProperty("Value", value);
					return;
				}
				
                ForceInvokeSetter(() =>
                {
                    // Only negative values are clamped, so -1 becomes 0; a value past the last tab
                    // reaches SelectedIndex unchanged.
                    if (value < 0)
                    {
                        value = 0;
                    }

                    // Value-changed events are suppressed for this write, whereas ValueSignaling
                    // writes SelectedIndex with events left on.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        View.SelectedIndex = value;
                    }
                }, false, true, "Value");
            }
        }

        /// <summary>
        /// Gets or sets Value for events
        /// </summary>
        public int ValueSignaling
        {
            set
            {
				if (IsOnHtmlPanel)
				{
					SetPackedHtmlValueSignalingProperty("ValueSignaling", value);
					return;
				}
				
                ForceInvokeSetter(() =>
                {
                    if (value < 0)
                    {
                        value = 0;
                    }

                    View.SelectedIndex = value;
                }, false, true, "ValueSignaling");
            }
        }

		/// <inheritdoc/>
		protected override bool CanContainNestedTopLevelControls
		{
			// Tab pages can hold other top-level controls, so nested controls are allowed under
			// this proxy.
			get { return true; }
		}

		/// <summary>
		/// A direct cast, so it throws if the proxied object is not an LVTabControl.
		/// </summary>
		internal LVTabControl View { get { return (LVTabControl)ProxiedObject; } }
		
		protected override string GetJavaScriptPropertyName(string bindingPropertyName)
		{
			// SelectedIndex is the native binding that backs Value, so it is exposed to script
			// under that name.
			if (bindingPropertyName == "SelectedIndex")
			{
				return "Value";
			}

			return base.GetJavaScriptPropertyName(bindingPropertyName);
		}

		protected override string GetNativePropertyName(string javaScriptPropertyName)
		{
			if (javaScriptPropertyName == "Value")
			{
				// Inverse of the mapping above, so a script Value change writes SelectedIndex.
				return "SelectedIndex";
			}

			return base.GetNativePropertyName(javaScriptPropertyName);
		}
	}
}
