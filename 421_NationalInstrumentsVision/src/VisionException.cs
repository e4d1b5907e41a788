// Written for the build: the error that the vision operations raise and its codes, which the analysis assembly
// names and no part declares. The native library reports its own codes, which are kept as they come; the names
// here are the codes the managed code raises or tests for.
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Vision
{
    /// <summary>The codes of <see cref="VisionException"/>.</summary>
    public enum ErrorCode
    {
        Success = 0,
        InvalidSize = 1,
        KernelSizeIncorrect = 2,
        ContoursCountNotVaild = 3,
        CplxPlaneSrcDstNotSameSize = 4,
        ImageTypeMismatch = 5,
        InvalidContour = 6,
        CVI_INVALID_OPTION = 7,
        CVI_INVALID_CLASSIFIER = 8,
        CVI_VBDATA_CORRUPT = 9,
        CVI_BAD_HEADER = 10,
        ObjectDisposed = 11,
    }

    /// <summary>An error of a vision operation, with its <see cref="ErrorCode"/>.</summary>
    [Serializable]
    public class VisionException : Exception
    {
        private readonly ErrorCode _errorCode;

        public VisionException(ErrorCode errorCode)
            : base("Vision error " + errorCode + ".")
        {
            _errorCode = errorCode;
        }

        protected VisionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _errorCode = (ErrorCode)info.GetInt32("VisionErrorCode");
        }

        /// <summary>Gets the code of the error.</summary>
        public ErrorCode VisionErrorCode
        {
            get { return _errorCode; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("VisionErrorCode", (int)_errorCode);
        }
    }
}
