/*
 * Delegate for a method that takes one TData value and returns nothing.
 */
namespace NationalInstruments.DAQmx.ComponentModel
{
    public delegate void ProcessDataInvoker<TData>(TData data);
}
