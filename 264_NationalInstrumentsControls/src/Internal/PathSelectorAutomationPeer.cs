/*
 * Exposes a PathSelector to UI Automation as a custom control with the Value pattern: clients read
 * the control's formatted path text and write a Windows path string, which is converted with
 * NIPath.FromWindowsPath and assigned to the control's Path.
 */
using NationalInstruments.DataValues;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Automation for the <see cref="PathSelector"/> control.
    /// </summary>
    internal class PathSelectorAutomationPeer : FrameworkElementAutomationPeer, IValueProvider
    {
        /// <summary>
        /// Create an automation peer for the specified <see cref="PathSelector"/>.
        /// </summary>
        /// <param name="owner">The owning <see cref="PathSelector"/>.</param>
        public PathSelectorAutomationPeer(PathSelector owner)
            : base(owner)
        {
        }

        private PathSelector Control
        {
            get
            {
                return this.Owner.AssertType<PathSelector>();
            }
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        #region IValueProvider implementation

        /// <summary>
        /// Only the Value pattern is served by this peer; every other request goes to the base
        /// peer.
        /// </summary>
        public override object GetPattern(PatternInterface patternInterface)
        {
            if (patternInterface == PatternInterface.Value)
            {
                return this;
            }

            return base.GetPattern(patternInterface);
        }

        public bool IsReadOnly
        {
            // Always writable for automation clients, whatever the control's own state.
            get { return false; }
        }

        public string Value
        {
            get
            {
                return this.Control.FormattedPath;
            }
        }

        public void SetValue(string value)
        {
            // Each write replaces the owner's Path with the converted value.
            this.Control.Path = NIPath.FromWindowsPath(value);
        }

        #endregion
    }
}
