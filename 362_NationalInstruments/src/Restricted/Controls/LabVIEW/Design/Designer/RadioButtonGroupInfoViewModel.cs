using System;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// RadioButtonGroupInfoViewModel
    /// </summary>
    public class RadioButtonGroupInfoViewModel : SelectorInfoViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RadioButtonGroupInfoViewModel"/> class.
        /// </summary>
        /// <param name="model">Selector info model of the radio button.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when the 'model' argument is null</exception>
        public RadioButtonGroupInfoViewModel(Element model)
            : base(model)
        { }

        /// <summary>
        /// Creates the selector info view and copies the display value of the model into it.
        /// </summary>
        /// <returns>The selector info view.</returns>
        public override object CreateView()
        {
            var view = (SelectorInfo)base.CreateView();
            // The view gets the model's DisplayValue at creation; later changes are not synced
            // here.
            view.DisplayValue = ((SelectorInfoModel)Model).DisplayValue;

            return view;
        }
    }
}
