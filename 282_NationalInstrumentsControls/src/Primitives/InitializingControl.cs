using System.ComponentModel;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Implements ISupportInitialize with empty hooks so derived controls can override only what
    /// they need.
    /// </summary>
    public abstract class InitializingControl : Control, ISupportInitialize
    {
        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }
}
