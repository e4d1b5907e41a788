using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// A pending request's task, as the response callbacks, the timeout timers and Dispose end it.
    /// </summary>
    internal interface ITaskExceptionSetter
    {
        bool SetExceptionIfFatal(int statusCode);

        void SetException(Exception exception);

        void SetOwnerDisposedException();
    }

    /// <summary>
    /// A pending minions request, given the minions of the response.
    /// </summary>
    internal interface IMinionTaskContext : ITaskExceptionSetter
    {
        void SetResultFromEnumeration(IEnumerable<Minion> minions);
    }
}
