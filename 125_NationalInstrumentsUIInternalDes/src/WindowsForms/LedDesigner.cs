/*
 * Designs an Led control so that it does not blink on the design surface, while its BlinkMode can
 * still be edited. Initialize moves the control's blink mode into the designer's shadow properties
 * and turns blinking off on the live control. PostFilterProperties then redirects the BlinkMode
 * property to the designer's own BlinkMode, which reads and writes that shadow value. New LEDs get
 * the Round3D style, and the smart-tag list is built in InitializeDesignerActionList and returned
 * by GetDesignerActionList.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	internal class LedDesigner : ControlBaseDesigner 
	{
		private const string PropertyNameBlinkMode = "BlinkMode";

		private DesignerActionList[] _actionList;

		//*****************************************************************************
		// @cmember/@mproperty The blink mode of the control, shadowed at design time.
		//*****************************************************************************
		public LedBlinkMode BlinkMode
		{
			get
			{
				// The unboxing cast relies on Initialize having stored a value under this key
				// first.
				return (LedBlinkMode)ShadowProperties[PropertyNameBlinkMode];
			}

			set
			{
				ShadowProperties[PropertyNameBlinkMode] = value;
			}
		}

		//*****************************************************************************
		// @cmember Initializes the Designer for the control
		//*****************************************************************************
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			Led led = component as Led;
			if (led != null)
			{
				// The real mode is captured before it is cleared, so the shadow store holds the
				// user's setting rather than None.
				BlinkMode = led.BlinkMode;
				led.BlinkMode = LedBlinkMode.None;
			}
		}

		//*****************************************************************************
		// @cmember Initializes new Led with default properties.
		//*****************************************************************************
		protected override void InitializeNewComponentCore(IDictionary defaultValues)
		{
			base.InitializeNewComponentCore(defaultValues);

			Led led = Control as Led;
			if (led != null)
			{
				led.LedStyle = LedStyle.Round3D;
			}
		}

		//*****************************************************************************
		// @cmember Post Filter Properties
		//*****************************************************************************
		protected override void PostFilterProperties(IDictionary properties)
		{
			PropertyDescriptor src = properties[PropertyNameBlinkMode] as PropertyDescriptor;

			// The replacement descriptor is created for LedDesigner, so the property grid reads
			// and writes the shadowed BlinkMode above; the DefaultValue of None marks None as the
			// unchanged value.
			properties[PropertyNameBlinkMode] = TypeDescriptor.CreateProperty(typeof(LedDesigner), src, new DefaultValueAttribute(LedBlinkMode.None));

			base.PostFilterProperties(properties);
		}

		protected override void InitializeDesignerActionList()
        {
            Led led = Control as Led;
            LedDesignerActionList<Led, LedDesigner> actionList =
                new LedDesignerActionList<Led, LedDesigner>(led, this);
            _actionList = new DesignerActionList[] { actionList };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            // Returns null until InitializeDesignerActionList has run.
            return _actionList;
        }
	}
}
