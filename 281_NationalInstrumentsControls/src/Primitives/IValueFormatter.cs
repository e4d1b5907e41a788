using System;

namespace NationalInstruments.Controls.Primitives
{
    public interface IValueFormatter
    {
        /// <summary>Formats a value as text.</summary>
        string Format<TData>(TData value, ValuePresenterArgs args);
    }
}
