using System.ComponentModel.Composition;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
// SDP_EDITOR: Here we include the types of the models from which we will derive the models to be instantiated.
using NationalInstruments.Controls;

namespace NationalInstruments.Visa.Design
{
    /// <summary>
    /// Shared part; the constructor's refnum list is built once per container.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    // SDP_EDITOR: Here we include the types of the models from which we will derive the models to be instantiated.
    [ExportControlFactory("Panel", 0.1)]
    public class VisaRefnumControlFactory : RefnumControlFactory
    {
        // SDP_EDITOR: Here we construct a list of all the refnum types that we provide.
        public VisaRefnumControlFactory()
        {
            // Class names must match the UDR class strings used by the literal factory and the
            // select-class commands.
            AddVisaRefnum("GPIB BoardInterface");
            AddVisaRefnum("Alriren");
            AddVisaRefnum("PXI Backplane");
            AddVisaRefnum("PXI MemAcc");
            AddVisaRefnum("VXI/GPIB-VXI Backplane");
            AddVisaRefnum("VXI/GPIB-VXI/VME MemAcc");
        }

        // SDP_EDITOR: Here is where we provide our refnum implementation.
        private void AddVisaRefnum(string className)
        {
            // The class name is passed twice, serving as both the registered class and its display
            // name.
            AddRefnum("Visa", className, className, CreateControl, ConfigureControl);
        }

        // SDP_EDITOR: This is called when the environment needs a new refnum.
        private static UIModel CreateControl()
        {
            var nameControlModelElement = IONameControlModel.Create(ElementCreateInfo.ForNew);
            return nameControlModelElement;
        }

        // SDP_EDITOR: This is called when the environment needs to reconfigure an existing refnum.
        private void ConfigureControl(ICreateControlContext context, UIModel controlModel)
        {
            // Throws if the environment passes a model not produced by CreateControl.
            var visaRefnumControl = (IONameControlModel)controlModel;
            // Generic configuration runs first so the VISA-specific settings below override
            // anything it sets.
            ConfigureGenericNameControl(context, controlModel);
            visaRefnumControl.AllowUndefinedValues = true;
            visaRefnumControl.ShowUserRefresh = true;
            visaRefnumControl.Width = 175;
            visaRefnumControl.ShowType = false;
            visaRefnumControl.Height = 24;
            // MinHeight equals Height so the control cannot be shrunk below 24.
            visaRefnumControl.MinHeight = 24;
        }
    }
}
