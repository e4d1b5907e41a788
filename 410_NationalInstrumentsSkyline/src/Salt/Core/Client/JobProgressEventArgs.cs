/*
 * Event payload for job progress: an Id, a Jid and a free-form dictionary of progress values keyed
 * by name, grouped in one data object.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core.Client
{
    public class JobProgressEventArgs : EventArgs
    {
        public JobProgressData JobProgress { get; set; }
    }

    public class JobProgressData
    {
        public string Id { get; set; }
        public string Jid { get; set; }
        public Dictionary<string, object> ProgressInfo { get; set; }
    }
}
