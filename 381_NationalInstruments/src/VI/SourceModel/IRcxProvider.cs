/*
 * Implementers return an enumerable of streams from LoadRcxStreams, plus a read-only relative path
 * to resources.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NationalInstruments.VI.SourceModel
{
    public interface IRcxProvider
    {
        IEnumerable<Stream> LoadRcxStreams();
        
        String RelativePathToResources { get; }
    }
}
