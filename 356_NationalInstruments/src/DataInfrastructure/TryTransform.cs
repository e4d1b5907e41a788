namespace NationalInstruments.DataInfrastructure
{
    /// <summary>Transforms a value, telling whether the transformation succeeded.</summary>
    public delegate bool TryTransform<TData, TResult>(TData value, out TResult result);
}
