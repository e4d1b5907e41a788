namespace NationalInstruments.Controls
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    /// <summary>
    /// Represents a <see cref="Tank{TData}"/> with a <see cref="GlassContainer"/> used as the background.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Desired.")]
    public class GlassTank<TData> : Tank<TData>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GlassTank{TData}"/> class.
        /// </summary>
        public GlassTank()
        {
        }

        #endregion
    }
}
