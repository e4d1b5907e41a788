using NationalInstruments.DataManagement.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// A data view factory whose views show processed values: the probe hands the values it receives to processors
    /// this factory creates.
    /// </summary>
    public interface IDataViewWithValueProcessorFactory : IDataViewFactory, IDataValueProcessorFactory
    {
    }
}
