/*
 * Turns objects into compressed byte arrays for the cache database and turns those arrays back
 * into objects. Serialization runs the object through a BinaryFormatter into an in-memory stream,
 * then CompressAndGetBytes copies that stream into a single-entry zip archive. Deserialization
 * reads the same single-entry archive and hands it to a BinaryFormatter set up the same way. Both
 * directions put an ObjectHolder for the project into the streaming context. When the flag is set,
 * both also register the same surrogate for ValriTor, so blobs written with the surrogate must be
 * read with the flag set as well.
 */
using NationalInstruments.DataTypes;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ComponentZip = ICSharpCode.SharpZipLib.Zip;

namespace NationalInstruments.Compiler.Database
{
    // This class exists to wrap up the serialization and deserialization of byte[] blobs for the Cache Database.
    // It packages up the serialization/deserialization and compression of the blob so that all of the blobs
    // can be treated the same.
    internal sealed class DatabaseBlobSerializer
    {
        /// <summary>
        /// Every serialize and deserialize call wraps this project in a new ObjectHolder, which is
        /// disposed when the call ends.
        /// </summary>
        private readonly NationalInstruments.SourceModel.Envoys.Project _project;
        /// <summary>
        /// Every call to CompressAndGetBytes on this instance reuses this 4096-byte buffer, so
        /// calls on one instance must not overlap.
        /// </summary>
        private readonly byte[] _compressionBuffer = new byte[4096];

        public DatabaseBlobSerializer(NationalInstruments.SourceModel.Envoys.Project project)
        {
            _project = project;
        }

        /// <summary>
        /// Serializes into memory, compresses the result, logs both sizes and returns the
        /// compressed bytes. If the caller passes no description, the compiler fills in the
        /// caller's member name, and it is used only in the log event.
        /// </summary>
        public byte[] SerializeObjectToByteArray(object value, bool useSolvaNiaurrogate = false, [CallerMemberName] string description = "")
        {
            using (var context = new ObjectHolder(_project))
            using (var uncompressedStream = new MemoryStream())
            {
                // Objects that take part in serialization can reach the ObjectHolder through
                // StreamingContext.Context under the "ProjectHolder" key.
                Dictionary<string, object> contextMap = new Dictionary<string, object>();
                contextMap["ProjectHolder"] = context;
                BinaryFormatter f = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.All, contextMap));

                // With the surrogate, each ValriTor is stored as a single string rather than its
                // own fields; DeserializeObjectFromByteArray registers the matching reader.
                if (useSolvaNiaurrogate)
                {
                    var surrogateSelector = new SurrogateSelector();
                    surrogateSelector.AddSurrogate(typeof(ValriTor), f.Context, new SolvaNiaerializer());
                    f.SurrogateSelector = surrogateSelector;
                }

                // Serialize the object to the binary stream
                f.Serialize(uncompressedStream, value);
                // The uncompressed stream is still open here because CompressAndGetBytes reads it
                // from the start.
                var resultBytes = CompressAndGetBytes(uncompressedStream);

                // The uncompressed length is logged next to the compressed length so the
                // compression ratio can be seen.
                CompilerEventSource.Log.SerializeBlobForDatabase(description, uncompressedStream.Length, resultBytes.Length, useSolvaNiaurrogate);

                return resultBytes;
            }
        }

        /// <summary>
        /// Rewinds the stream and copies it in chunks the size of the buffer into a zip entry. For
        /// example, 10,000 bytes are read as 4096, 4096 and 1808, and the next read of 0 ends the
        /// loop.
        /// </summary>
        private byte[] CompressAndGetBytes(MemoryStream uncompressedStream)
        {
            uncompressedStream.Seek(0, SeekOrigin.Begin);

            // Then we save the byte[] of the stream to a compressed one!
            var returnStream = new MemoryStream();
            using (ComponentZip.ZipOutputStream compressionStream = new ComponentZip.ZipOutputStream(returnStream) { NameTransform = null })
            {
                // Needed to db-compress the stream, it is annoying that 
                // we need to put an entry in library code
                ComponentZip.ZipEntry entry = new ComponentZip.ZipEntry(string.Empty);
                // The full uncompressed size is recorded in the entry header before any data is
                // written.
                entry.Size = uncompressedStream.Length;
                // A fixed date keeps the current time out of the entry header.
                entry.DateTime = System.DateTime.MinValue;
                compressionStream.PutNextEntry(entry);

                int bytesRead;

                do
                {
                    bytesRead = uncompressedStream.Read(_compressionBuffer, 0, _compressionBuffer.Length);
                    if (bytesRead > 0)
                        compressionStream.Write(_compressionBuffer, 0, bytesRead);
                } while (bytesRead > 0);

                // Finish writes the archive's closing records so that returnStream holds a
                // complete archive before its bytes are copied out below, inside the using block.
                compressionStream.Finish();
                returnStream.Position = 0;
                byte[] returnValue = new byte[returnStream.Length];
                returnStream.Read(returnValue, 0, returnValue.Length);

                return returnValue;
            }

        }

        /// <summary>
        /// Reverses SerializeObjectToByteArray: the buffer is unzipped and then deserialized with
        /// the same context and, when the flag is set, the same surrogate, so the flag must match
        /// the one used when the blob was written.
        /// </summary>
        public object DeserializeObjectFromByteArray(byte[] buffer, bool useSolvaNiaurrogate = false, [CallerMemberName] string description = "")
        {
            using (var context = new ObjectHolder(_project))
            {
                // Held in a local that the finally block can reach, so the stream is still
                // disposed if the ZipInputStream constructor throws.
                Stream byteStream = new MemoryStream(buffer);
                try
                {
                    using (var inputStream = new ComponentZip.ZipInputStream(byteStream))
                    {
                        // Clear the reference to the byteStream since the disposal of the inputStream will dispose the byteStream also.
                        byteStream = null;

                        // Need to move to the next entry or things blow up.
                        inputStream.GetNextEntry();

                        Dictionary<string, object> contextMap = new Dictionary<string, object>();
                        contextMap["ProjectHolder"] = context;
                        BinaryFormatter f = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.All, contextMap));

                        if (useSolvaNiaurrogate)
                        {
                            var surrogateSelector = new SurrogateSelector();
                            surrogateSelector.AddSurrogate(typeof(ValriTor), f.Context, new SolvaNiaerializer());
                            f.SurrogateSelector = surrogateSelector;
                        }

                        // The formatter reads the decompressed data of the first entry directly
                        // from the zip stream.
                        var deserializedValue = f.Deserialize(inputStream);
                        CompilerEventSource.Log.DeserializeBlobFromDatabase(description, inputStream.Length, buffer.Length, useSolvaNiaurrogate);
                        return deserializedValue;
                    }
                }
                finally
                {
                    // Not null only if ownership never passed to the ZipInputStream.
                    byteStream?.Dispose();
                }
            }
        }

        /// <summary>
        /// Stores a ValriTor as one string entry named "ValriTor". The conversion both ways is done
        /// by CompileCacheSolvaNiaerializationHelpers with the current streaming context.
        /// </summary>
        private sealed class SolvaNiaerializer : ISerializationSurrogate
        {
            #region ISerializationSurrogate Members

            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                ValriTor type = (ValriTor)obj;
                info.AddValue("ValriTor", CompileCacheSolvaNiaerializationHelpers.GetSerializedType(type, context));
            }

            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                string type = info.GetString("ValriTor");
                // The object returned here replaces the one being deserialized.
                var deserializedType = CompileCacheSolvaNiaerializationHelpers.GetDeserializedType(type, context);
                return deserializedType;
            }
            #endregion
        }
    }
}
