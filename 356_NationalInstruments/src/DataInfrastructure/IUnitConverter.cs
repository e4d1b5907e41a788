namespace NationalInstruments.DataInfrastructure
{
    /// <summary>Converts a value between two units.</summary>
    /// <typeparam name="TData">The type of the values.</typeparam>
    public interface IUnitConverter<TData>
    {
        Unit From { get; }

        Unit To { get; }

        bool CanConvert { get; }

        bool CanConvertBack { get; }

        bool TryConvert(TData value, out TData result);

        bool TryConvertBack(TData value, out TData result);
    }
}
