using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// Handles the need to convert a mailbox source VI name to a mailbox source index.
    /// </summary>
    /// <param name="nameAndType">Source VI name.</param>
    /// <returns>
    /// Mailbox source index
    /// </returns>
    public delegate int HandleMailboxName(Tuple<string, IDataType> nameAndType);
}
