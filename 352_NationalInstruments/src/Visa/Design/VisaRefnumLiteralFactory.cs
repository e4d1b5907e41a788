using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
// SDP_EDITOR: Here we include the types of the models from which we will derive the models to be instantiated.

namespace NationalInstruments.Visa.Design
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    // SDP_EDITOR: Here we include the types of the models from which we will derive the models to be instantiated.
    [ExportLiteralFactory(0.1)]
    public class VisaRefnumLiteralFactory : RefnumLiteralFactory
    {
        // SDP_EDITOR: Here we construct a list of all the refnum types that we provide.
        public VisaRefnumLiteralFactory()
        {
            // The six classes mirror those in VisaRefnumControlFactory so every control type has a
            // matching constant.
            AddRefnum("Visa", "GPIB BoardInterface", CreateRefnum);
            AddRefnum("Visa", "Alriren", CreateRefnum);
            AddRefnum("Visa", "PXI Backplane", CreateRefnum);
            AddRefnum("Visa", "PXI MemAcc", CreateRefnum);
            AddRefnum("Visa", "VXI/GPIB-VXI Backplane", CreateRefnum);
            AddRefnum("Visa", "VXI/GPIB-VXI/VME MemAcc", CreateRefnum);
        }

        // SDP_EDITOR: Here is where we provide our refnum implementation.
        private static Literal CreateRefnum(ICreateLiteralContext context)
        {
            var ionameLiteral = CreateIONameConstant(context);
            ionameLiteral.AllowUndefinedValues = true;
            // Constants are 140 by 30, unlike the 175 by 24 panel control, and they show namespace
            // and type.
            ionameLiteral.Height = 30;
            ionameLiteral.Width = 140;
            ionameLiteral.ShowNamespace = true;
            ionameLiteral.ShowType = true;
            return ionameLiteral;
        }
    }
}
