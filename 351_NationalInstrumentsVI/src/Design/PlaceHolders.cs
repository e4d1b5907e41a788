using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.CommonModel;
using NationalInstruments.VI.Designer.Resources;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
#pragma warning disable CA1010 // Generic interface should also be implemented

    /// <summary>
    /// The Write To Binary File ViewModel.
    /// </summary>
    public sealed class WriteToBinaryFileViewModel : NodeViewModel
#pragma warning restore CA1010 // Generic interface should also be implemented
    {
        /// <summary />
        public WriteToBinaryFileViewModel(WriteToBinaryFile element)
            : base(element)
        {
        }

        /// <summary />
        protected override ResourceUri ForegroundUri
        {
            // The icon path is resolved relative to the assembly that holds VIModelResources, so
            // the file must stay at this location inside that assembly.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/WriteToBinaryFile"); }
        }
    }
}

namespace NationalInstruments.VI.Design
{
#pragma warning disable CA1010 // Generic interface should also be implemented
    
    /// <summary>
    /// The Write Measurement File ViewModel.
    /// </summary>
    public sealed class WriteToMeasurementFileViewModel : NodeViewModel
#pragma warning restore CA1010 // Generic interface should also be implemented
    {
        /// <summary />
        public WriteToMeasurementFileViewModel(WriteToMeasurementFile element)
            : base(element)
        { }

        /// <summary />
        protected override ResourceUri ForegroundUri
        {
            // This path uses the same "Design/" prefix as the binary and text writer icons, so it
            // resolves against the same folder inside the resource assembly.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/WriteToMeasurementFile"); }
        }
    }
}
