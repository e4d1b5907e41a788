using System.ComponentModel;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Implements ISupportInitialize with overridable hooks so derived controls can override only what
    /// they need.
    /// </summary>
    public abstract class InitializingControl : Control, ISupportInitialize
    {
        public override void BeginInit()
        {
            base.BeginInit();
        }

        public override void EndInit()
        {
            base.EndInit();
        }
    }
}
