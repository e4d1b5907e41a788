/*
 * Declares the callback delegate that receives an IDataContext.
 */
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public delegate void GlobCallback(IDataContext context);
}
