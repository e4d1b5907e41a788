/*
 * Runs from the constructor to give every stacked structure its shared default style, a raised
 * z-order and its size, load and unload handlers. It also registers the attached IsInvalid flag,
 * which is false unless set.
 */
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Represents the UI of a stacked structure including event structures.
	/// </summary>
	public abstract partial class StackedStructureControl
	{
        /// <summary>
        /// Identifies the IsInvalid attached property
        /// </summary>
        public static readonly DependencyProperty IsInvalidProperty =
            DependencyProperty.RegisterAttached("IsInvalid", typeof(bool), typeof(StackedStructureControl),
                new PropertyMetadata(false));

        private void PlatformInitialize()
        {
            DefaultStyleKey = typeof(StackedStructureControl);
            // Z-index 10 draws the structure above panel siblings that keep the default of 0.
            Panel.SetZIndex(this, 10);

            SizeChanged += HandleSizeChanged;
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
        }
    }
}
