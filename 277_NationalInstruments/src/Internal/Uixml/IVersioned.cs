/*
 * Exposes a CustomVersion that callers can both read and replace.
 */
using System;

namespace NationalInstruments.Internal.Uixml
{
    public interface IVersioned
    {
        CustomVersion Version
        {
            get; set;
        }
    }
}
