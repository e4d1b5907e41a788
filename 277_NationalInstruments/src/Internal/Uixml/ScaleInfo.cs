/*
 * Abstract converter that maps a value object to its scaled value.
 */
namespace NationalInstruments.Internal.Uixml
{
    internal abstract class ScaleInfo
    {
        public abstract object ScaleValue(object value);
    }
}
