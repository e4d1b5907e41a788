/*
 * Describes the download-image request. It carries a built native package through its base class,
 * reports the DownLoadImage op code, and supplies a dedicated writer built around this
 * description.
 */
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class DownLoadImageOp : MethodDescriptionWithBuiltPackage
    {
        /// <summary>
        /// The base class keeps the package; this constructor adds no state of its own.
        /// </summary>
        public DownLoadImageOp(INativeBuiltPackage package)
            : base(package)
        {
        }

        public override OpCode OpCode
        {
            get
            {
                return OpCode.DownLoadImage;
            }
        }

        public override IMessageWriter CreateMessageWriter()
        {
            // A new writer is created on each call.
            return new DownLoadImageOpCodeWriter(this);
        }
    }
}
