/*
 * Holds a storage name, a file name and a stream, all set once in the constructor; the class
 * itself neither opens nor closes the stream.
 */
using System.IO;

namespace NationalInstruments.SourceModel.Envoys
{
    public class FileStreamInfo
    {
        public FileStreamInfo(string storageName, string fileName, Stream fileStream)
        {
            StorageName = storageName;
            FileName = fileName;
            FileStream = fileStream;
        }

        public string StorageName { get; private set; }
        public string FileName { get; private set; }
        public Stream FileStream { get; private set; }
    }
}
