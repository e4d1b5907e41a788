/*
 * Base for UI designer action lists that adds a naming item as the default. A Windows Forms
 * Control gets a "Name" item and a Web Forms target gets an "ID" item, each under the control
 * category with its own description string.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.Internal.Design
{
    internal abstract class UIDesignerActionListBase<TControl> : DesignerActionListBase<TControl>
        where TControl : class, IComponent
    {
        private static readonly string MemberNameDescriptionWindowsForms = "Indicates the name used in code to identify the object."; 
        private static readonly string MemberNameDescriptionWebForms = "Programmatic name of the control."; 

        public UIDesignerActionListBase(TControl target) : base(target)
        {
        }

        /// <summary>
        /// A target that is neither a Control nor a Web Forms component gets no default item.
        /// </summary>
        protected override void AddDefaultItems()
        {
            if (Target is Control)
            {
                Items.Add(new DesignerActionPropertyItem("Name", "Name", CategoryControl, MemberNameDescriptionWindowsForms));
            }
            else if (ControlBroker.IsWebForms(Target))
            {
                Items.Add(new DesignerActionPropertyItem("ID", "ID", CategoryControl, MemberNameDescriptionWebForms));
            }
        }
    }
}
