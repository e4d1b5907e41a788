/*
 * Checks SysApiException.throwSysException, which turns an mxSysErrorCode into a thrown exception.
 * The listed failure codes map to their own exception types, S_OK and S_FALSE return normally, and
 * an unlisted failure code becomes a plain SysApiException that keeps the code and has an empty
 * message.
 */
using System;
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.SystemApi.Tests
{
    /// <summary>
    /// How System API error codes become exceptions and messages.
    /// </summary>
    public class ErrorCodeTests
    {
        /// <summary>
        /// Assert.IsType requires the exact type, so a mapping to a base or derived class fails.
        /// E_SYSAPI_TIMEOUT is expected to give the base SysApiException itself.
        /// </summary>
        [Theory]
        [InlineData(mxSysErrorCode.E_SYSAPI_NOTIMPL, typeof(NotImplementedException))]
        [InlineData(mxSysErrorCode.E_SYSAPI_INVALIDARG, typeof(ArgumentException))]
        [InlineData(mxSysErrorCode.E_SYSAPI_URI_ILLEGAL_SYNTAX, typeof(UriFormatException))]
        [InlineData(mxSysErrorCode.E_SYSAPI_POINTER, typeof(SysApiPointerException))]
        [InlineData(mxSysErrorCode.E_SYSAPI_PROP_MISMATCH, typeof(SysApiPropertyMismatchException))]
        [InlineData(mxSysErrorCode.E_SYSAPI_PROP_NOT_EXIST, typeof(SysApiPropertyDoesNotExistException))]
        [InlineData(mxSysErrorCode.E_SYSAPI_URI_TARGET_NOT_EXIST, typeof(SysApiConnectionException))]
        [InlineData(mxSysErrorCode.E_SYSAPI_ITEM_NOT_EXIST, typeof(SysApiItemDoesNotExistException))]
        [InlineData(mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED, typeof(SysApiUriUnauthorizedException))]
        [InlineData(mxSysErrorCode.E_SYSAPI_TIMEOUT, typeof(SysApiException))]
        public void ErrorCodes_ThrowTheirOwnException(mxSysErrorCode code, Type expected)
        {
            // Record.Exception returns null when nothing is thrown, and IsType then rejects the
            // null.
            Exception e = Record.Exception(() => SysApiException.throwSysException(code));

            Assert.IsType(expected, e);
        }

        [Fact]
        public void SuccessCodes_DoNotThrow()
        {
            // The test passes only if neither call throws.
            SysApiException.throwSysException(mxSysErrorCode.S_OK);
            SysApiException.throwSysException(mxSysErrorCode.S_FALSE);
        }

        [Fact]
        public void UnlistedCodes_KeepTheirCodeWithAnEmptyMessage()
        {
            var e = Assert.Throws<SysApiException>(() => SysApiException.throwSysException(mxSysErrorCode.E_SYSAPI_ITEM_SIMULATED));

            Assert.Equal(mxSysErrorCode.E_SYSAPI_ITEM_SIMULATED, e.ErrorCode);
            // The generic path gives an empty message, while a specific type such as
            // SysApiConnectionException built with no arguments carries a fixed text of its own.
            Assert.Equal("", e.Message);
            Assert.Equal("Could not contact the System API at the specified target", new SysApiConnectionException().Message);
        }

        [Fact]
        public void MissingProperty_CarriesItsErrorCode()
        {
            var e = Assert.Throws<SysApiPropertyDoesNotExistException>(() => SysApiException.throwSysException(mxSysErrorCode.E_SYSAPI_PROP_NOT_EXIST));

            // The specific types also expose ErrorCode equal to the code that was passed in.
            Assert.Equal(mxSysErrorCode.E_SYSAPI_PROP_NOT_EXIST, e.ErrorCode);
        }
    }
}
