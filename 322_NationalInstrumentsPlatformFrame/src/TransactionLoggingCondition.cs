using System.Windows;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// A delegate used to call back to a condition that we want to satisfy
    /// </summary>
    /// <returns>a bool, indicating whether the condition was satisfied</returns>
    public delegate bool Condition();

    /// <summary>
    /// A Condition, along with a textual name, and a visual (i.e. control) to set it
    /// </summary>
    public class TransactionLoggingCondition
    {
        /// <summary>
        /// If set to false, the logger will ignore this condition
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// The Name of the condition
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The Condition that is executed
        /// </summary>
        public Condition Condition { get; set; }

        /// <summary>
        /// Optional - if set, a visual that a user can use to edit the condition. (For example, a ComboBox or TextBox)
        /// </summary>
        public FrameworkElement ConfigurationVisual { get; set; }

        /// <summary>
        /// Simple constructor
        /// </summary>
        /// <param name="name"></param>
        public TransactionLoggingCondition(string name)
        {
            Name = name;
            // Conditions start disabled. A disabled condition never invokes Condition.
            Enabled = false;
        }

        /// <summary>
        /// Checks the condition, provided it is enabled.
        /// </summary>
        /// <param name="ifDisabled">A value to return if this condition is disabled.</param>
        /// <returns>the condition's result if enabled, otherwise <paramref name="ifDisabled"/></returns>
        public bool CheckCondition(bool ifDisabled)
        {
            // ifDisabled lets the caller pick the neutral value: true when all conditions must
            // pass, false when any one may. An enabled condition must have Condition set.
            return Enabled ? Condition() : ifDisabled;
        }
    }
}
