using System.ComponentModel.Composition;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.IO
{
    /// <summary>
    /// A default <see cref="IDataIOProvider"/> to register on a <see cref="IDataIO"/> object
    /// </summary>
    [Export(typeof(IDataIOProvider))]
    [DataTypesetMetadata(Typeset = "TDMS", Weight = 0.0)]
    public partial class DefaultDataIOProvider : IDataIOProvider
    {
    }
}
