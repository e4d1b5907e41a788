using System;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Allows the client to do some batch work prior to running.
    /// </summary>
    public interface IRequirePreRunNotification
    {
        /// <summary>
        /// This is called prior to running, but happens prior to any heavy-weight build.
        /// This happens BEFORE the saving is done.
        /// </summary>
        /// <param name="action">The completion action to be called before running.</param>
        void GoingToRun(Action action);
    }
}
