/*
 * Write-only stream that keeps no data and only adds up how many bytes are passed to WriteAsync,
 * so a caller can measure the size of async output. Length reports that total. Only FlushAsync and
 * WriteAsync work: the sync Write and Flush, reading, seeking, SetLength and Position all throw
 * NotSupportedException, so only code that writes asynchronously can use it.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    public class CountedStream : Stream
    {
        /// <summary>
        /// Running total returned by Length; it only grows.
        /// </summary>
        private long _writtenBytes;

        public override Task FlushAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            // The buffer contents and offset are ignored; count is added, so writing 10 and then 5
            // bytes gives Length 15.
            _writtenBytes += count;
            return Task.CompletedTask;
        }
        
        public override void Flush()
        {
            throw new System.NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new System.NotSupportedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new System.NotSupportedException();
        }
        
        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new System.NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new System.NotSupportedException();
        }
        
        public override long Length => _writtenBytes;
        
        public override bool CanRead => false;
        
        public override bool CanSeek => false;
        
        public override bool CanWrite => true;
        
        public override bool CanTimeout => false;
        
        public override long Position
        {
            get => throw new System.NotSupportedException();
            set => throw new System.NotSupportedException();
        }
    }
}
