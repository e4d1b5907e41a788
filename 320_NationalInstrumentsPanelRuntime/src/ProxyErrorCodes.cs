using NationalInstruments.Core;
using System;
using System.Linq;

//WARNING: This is a generated file - do not modify directly!
//Modify proxyErrors.csv and run genProxyErrorCodes.cmd to regenerate
namespace NationalInstruments.PanelRuntime
{
#pragma warning disable CA1200

    /// <summary>
    /// Exception codes for errors defined in ProxyErrors.cs.  Error codes are indexed
    /// from 1 and defined as follows:
    ///     FileNotFound                    7
    ///     FilePermission                  8
    ///     ArgumentError                   1(Internal use.  Throw ExceptionHandlingSupport.ThrowExistingInnerOrNew() with the parameter information.)
    ///     GenericFileIOError              6
    /// </summary>
    public static class ProxyErrorCodes
    {
        /// <summary>Range for valid list box indexes.  Do not allow insertion at end.</summary>
        internal const int ArgumentError = 1;

        /// <summary>Path must be an absolute path.</summary>
        /// <remarks>
        /// This error will have to be manually converted the first time the proxy getter is called.
        /// </remarks>
        public const int AbsolutePathRequired = 1430;

        /// <summary>Getting an image from a control on a hidden tab is not permitted</summary>
        /// <remarks/>
        internal const int CannotSaveImageOfControlOnHiddenTab = 1766;

        /// <summary>Getting an image from a hidden control is not permitted</summary>
        /// <remarks/>
        internal const int CannotSaveImageOfHiddenControl = 1767;

        /// <summary>Requested graphics file not found.</summary>
        /// <remarks/>
        internal const int FileNotFound = 7;

        /// <summary>Permission denied changing file permissions.</summary>
        /// <remarks/>
        public const int FilePermission = 8;

        /// <summary>Encountered unexpected error while attempting to write a file.</summary>
        /// <remarks/>
        public const int GenericFileIOError = 6;

        /// <summary>This file type is invalid for export images.</summary>
        /// <remarks/>
        internal const int InvalidImageFileType = 1765;

        /// <summary>Cannot modify position of a control inside a label</summary>
        /// <remarks/>
        internal const int LockedLabelPosition = 363558;

        /// <summary>Cannot modify size of a control inside a label</summary>
        /// <remarks/>
        internal const int LockedLabelSize = 363559;

        /// <summary>No common visual parent element was found.</summary>
        /// <remarks/>
        internal const int NoCommonVisualAncestor = 363549;

        /// <summary>Not available for control without parent.</summary>
        /// <remarks/>
        internal const int ProxyCannotSetSize = 363548;

        /// <summary>Width and height have not be set for this control.  Use the Initialize Undefined Control Size method to resolve.</summary>
        /// <remarks/>
        internal const int WindowSizeNotSet = 363550;

        /// <summary>This operation is not supported on this control.</summary>
        /// <remarks/>
        internal const int OperationUnsupportedOnControl = 1086;

        /// <summary>Gradients are not supported on this platform.</summary>
        /// <remarks/>
        public const int GradientsNotSupported = 1702;

    }
  
#pragma warning restore CA1200
}
