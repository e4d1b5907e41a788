/*
 * Event payload that hands subscribers the job entry that was dispatched.
 */
using System;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Core.Client
{
    public class JobDispatchedEventArgs : EventArgs
    {
        public JobEntry Job { get; set; }
    }
}
