using System;

namespace NationalInstruments.Controls.Primitives
{
    public interface IValueFormatter
    {
    }
}
