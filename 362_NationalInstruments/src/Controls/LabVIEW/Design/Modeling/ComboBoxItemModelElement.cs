using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Collections.Generic;
using Xaml = NationalInstruments.SourceModel.Modeling.Proxy.XamlElement;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel;
using System.Windows;
using NationalInstruments.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
	[ExportXamlElement("System.Windows.Controls.ComboBoxItem")]
	public class ComboBoxItemModelElement : ContentControlModelElement
	{
        private ComboBoxModelElement ComboBox
        {
            get { return Parent as ComboBoxModelElement; }
        }

        protected override void FinishInitializing()
		{
			base.FinishInitializing();
			// Gives a new item a minimum height of 14 so an empty item can still be seen and
			// selected.
			SetValueProperty(PropertyIdentifier.MinHeight, 14);
		}

        public override void OnPropertyChanged(string propertyName)
        {
            // Only a Content change on the item that is currently selected forces the combo box to
            // refresh.
            if (propertyName == "Content" && ComboBox != null && ComboBox.ComboBox.SelectedItem == ProxiedObject)
            {
                //The proxy for some reason has updated a value in a way that affects the ui.  It must
                //be told to refresh.
                ComboBox.ComboBox.SelectedItem = null;
                // Clearing and reassigning the selection makes the combo box redraw the new
                // content.
                ComboBox.ComboBox.SelectedItem = ProxiedObject;
            }
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
		/// Removes the children of this node and then this node itself.
		/// </summary>
		/// <param name="info">Information about reparenting.</param>
		public override void RemoveChildren(IEnumerable<ReparentingInformation> info)
		{
			// Children are removed before the item itself, so the item is never detached while
			// still holding them.
			base.RemoveChildren(info);
			Remove();
		}
	}
}
