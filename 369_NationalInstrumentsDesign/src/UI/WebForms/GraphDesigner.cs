/*
 * Designer that takes all behaviour from ControlBaseDesigner and adds no members.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;


namespace NationalInstruments.Design.UI.WebForms
{
    internal class GraphDesigner : ControlBaseDesigner
    {
        public GraphDesigner()
        {
        }
    }
}
