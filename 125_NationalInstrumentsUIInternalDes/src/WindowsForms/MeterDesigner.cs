/*
 * Designs a meter: it enables auto-format with a MeterAutoFormatEditor bound to the designer's
 * site, builds a single meter smart-tag list, and adds the Meter appearance properties to the
 * auto-format set after the base ones.
 */
using System;
using System.ComponentModel.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	internal class MeterDesigner : RadialNumericPointerDesigner
    {
		#region Designer Action Lists
		private DesignerActionList[] _actionList;

        public override bool SupportsAutoFormat
		{
			get
			{
				// Always true, so the auto-format entry is offered for every meter.
				return true;
			}
        }

        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            return new MeterAutoFormatEditor(typeof(MeterAutoFormat),Site);
        }

		protected override void InitializeDesignerActionList()
		{
			Meter meter = Control as Meter;
			MeterDesignerActionList<Meter,MeterDesigner> actionList = 
				new MeterDesignerActionList<Meter,MeterDesigner>(meter,this);
			_actionList = new DesignerActionList[] {actionList};
		}

		protected override DesignerActionList[] GetDesignerActionList()
		{
			// Null until InitializeDesignerActionList has run.
			return _actionList;
		}
		#endregion

		protected override void GenerateAutoFormatProperties()
		{
			base.GenerateAutoFormatProperties();
			GenerateAutoFormatAppearanceProperties(typeof (Meter));
		}
	}
}
