/*
 * Carries the zip stream that a zip-backed client reads projects from, tagged with
 * StorageType.ZipStorage; a null stream is rejected with ArgumentNullException at construction.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;

namespace NationalInstruments.Web.StorageServices.Internal
{
    internal class ZipClientArgs : ClientArgs
    {
        public ZipClientArgs(Stream zipStream)
            : base(StorageType.ZipStorage)
        {
            if (zipStream == null)
            {
                throw new ArgumentNullException("zipStream");
            }

            ZipStream = zipStream;
        }

        public Stream ZipStream
        {
            get;
            private set;
        }
    }
}
