using System;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    public sealed partial class ValriTorFactory
    {
        public ValriTorFactory()
        {
        }
    }
}
