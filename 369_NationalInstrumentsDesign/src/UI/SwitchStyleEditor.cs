/*
 * A drop-down preview editor that paints each available SwitchStyle as a small picture of a
 * switch. Draw reads the edited switch's current value, picks that switch's On or Off color to
 * match, and has each SwitchStyle item draw itself into the given bounds with that color and
 * value. The color and value properties fall back to fixed defaults when no ISwitch can be
 * obtained from the edited instance. The size overrides fix the list at five items of height 64,
 * with 64-wide previews in a 200-wide editor.
 */
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Drop-down editor that previews the available switch styles.
	/// </summary>
	internal class SwitchStyleEditor : PreviewDropDownEditor
	{
        #region Private Constants

        /// <summary>
		/// The default On color.
		/// </summary>
		private static readonly Color DefaultOnColor = SystemColors.ControlDark;

		/// <summary>
		/// The default Off color.
		/// </summary>
		private static readonly Color DefaultOffColor = SystemColors.ControlDark;

		/// <summary>
		/// The default Value.
		/// </summary>
		private const bool DefaultValue = true;

		/// <summary>
		/// The default number of items to show in editor.
		/// </summary>
		private const int DefaultNumberOfItemsToShowInEditor = 5;
        
        #endregion
        #region Protected member functions & properties

        /// <summary>
        /// The base editor reads this to size the drop-down list.
        /// </summary>
        protected override int NumberOfItemsToShowInEditor
        {
        	get { return DefaultNumberOfItemsToShowInEditor; }
        }

        /// <summary>
        /// OnColor, OffColor and Value each look up an ISwitch from Instance on every read and use
        /// its setting, or the constant default when the lookup gives nothing.
        /// </summary>
        private Color OnColor
        {
            get
            {
                Color onColor = DefaultOnColor;
                ISwitch switchInstance = DesignUtility.GetInstanceOfType(Instance, typeof(ISwitch)) as ISwitch;
                if (switchInstance != null)
                {
                    onColor = switchInstance.OnColor;
                }
                return onColor;
            }
        }

        private Color OffColor
        {
            get
            {
                Color offColor = DefaultOffColor;
                ISwitch switchInstance = DesignUtility.GetInstanceOfType(Instance, typeof(ISwitch)) as ISwitch;
                if (switchInstance != null)
                {
                    offColor = switchInstance.OffColor;
                }
                return offColor;
            }
        }

        private bool Value
        {
            get
            {
                bool value = DefaultValue;
                ISwitch switchInstance = DesignUtility.GetInstanceOfType(Instance, typeof(ISwitch)) as ISwitch;
                if (switchInstance != null)
                {
                    value = switchInstance.Value;
                }
                return value;
            }
        }

        /// <summary>
        /// The base editor uses this converter to work with SwitchStyle items.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return System.ComponentModel.TypeDescriptor.GetConverter(typeof(SwitchStyle)); }
		}
		
		protected override int ItemHeight
        {
        	get { return 64; }
        }
		
        protected override int PreviewWidth
		{
			get { return 64; }
		}
		
		protected override int EditorWidth
		{
			get {return 200;}
		}
		
		/// <summary>
		/// Draws one list entry as a preview of a switch style.
		/// </summary>
		protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            // Value is read once so the chosen color and the value passed to the style agree. For
            // example, with On green, Off red and Value false, the style draws with red and false.
            // With no switch, the default true selects the On default, which equals the Off
            // default (ControlDark), so the color is the same either way.
            bool switchValue = Value;
            Color color = switchValue ? OnColor : OffColor;
            SwitchStyle switchStyle = item as SwitchStyle;
            // Items that are not a SwitchStyle are left undrawn.
            if (switchStyle != null)
            {
                SwitchStyleDrawArgs args = new SwitchStyleDrawArgs(g, bounds, color, switchValue);
                switchStyle.Draw(Instance, args);
            }
        }
        #endregion
		
	}
}
