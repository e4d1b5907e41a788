/*
 * Holds an LED's BlinkMode apart from the control at design time. Initialize copies the control's
 * BlinkMode into a shadow property and sets the real control to None, and the BlinkMode property
 * here reads and writes that shadow value. PostFilterProperties swaps in a descriptor on this
 * designer with default None, so the property grid edits the shadow. New LEDs get the Round3D
 * style, and the action list is built in InitializeDesignerActionList and returned by
 * GetDesignerActionList.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
	class LedDesigner : ControlBaseDesigner
	{
		const string PropertyNameBlinkMode = "BlinkMode";

		DesignerActionList[] _actionList;
		public LedBlinkMode BlinkMode
		{
			// The cast assumes Initialize has already stored a LedBlinkMode under this key.
			get { return (LedBlinkMode)ShadowProperties[PropertyNameBlinkMode]; }
			set { ShadowProperties[PropertyNameBlinkMode] = value; }
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			Led led = component as Led;
			if (led != null)
			{
				BlinkMode = led.BlinkMode;
				led.BlinkMode = LedBlinkMode.None;
			}
		}

		protected override void InitializeNewComponentCore(IDictionary defaultValues)
		{
			base.InitializeNewComponentCore(defaultValues);

			Led led = Control as Led;
			if (led != null)
			{
				led.LedStyle = LedStyle.Round3D;
			}

		}

		protected override void PostFilterProperties(IDictionary properties)
		{
			PropertyDescriptor descriptor = properties[PropertyNameBlinkMode] as PropertyDescriptor;
			properties[PropertyNameBlinkMode] = TypeDescriptor.CreateProperty(typeof(LedDesigner),
					descriptor, new DefaultValueAttribute(LedBlinkMode.None));
			base.PostFilterProperties(properties);
		}

		protected override void InitializeDesignerActionList()
		{
			Led target = Control as Led;
			LedDesignerActionList<Led, LedDesigner> actionList = new LedDesignerActionList<Led, LedDesigner>(target, this);
			_actionList = new DesignerActionList[] { actionList };
		}

		protected override DesignerActionList[] GetDesignerActionList()
		{
			// Returns null until InitializeDesignerActionList has run.
			return _actionList;
		}
	}
}
