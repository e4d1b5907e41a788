/*
 * Carries one parsed request from the target to show a details dialog: bold-run start and length
 * arrays with a count, source and details text, two integer codes, three button titles, and the
 * request's sequence number. The dialog mediator builds it from a message tail and hands it to
 * DetailsDisplayDialogRequest subscribers, and every value is fixed at construction and only read
 * afterwards.
 */
using NationalInstruments;
using System;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// This class contains the components of a message from the target to the host to show a details dialog box.
    /// </summary>
    internal class DetailsDisplayDialogRequestEventArgs : EventArgs
    {
        readonly int[] _boldLengths;
        readonly int[] _boldStart;
        /// <summary>
        /// Stored apart from the arrays; the mediator sets it to the number of bold lengths read,
        /// and the constructor does not compare it with either array's length.
        /// </summary>
        readonly int _boldCount;
        readonly string _source; 
        readonly string _details;
        /// <summary>
        /// Integer codes read straight from the message tail; their values are neither checked nor
        /// interpreted here.
        /// </summary>
        readonly int _typeOfDialog;
        readonly int _errorOrWarning;
        readonly string _continueTitle;
        readonly string _stopTitle;
        readonly string _okayTitle;
        /// <summary>
        /// Copied from the header of the message that carried the request, not from its tail.
        /// </summary>
        readonly UInt32 _requestMessageSequenceNumber;

        public DetailsDisplayDialogRequestEventArgs(int[] boldLengths,
                                                    int[] boldStart,
                                                    int boldCount,
                                                    string source,
                                                    string details,
                                                    int typeOfDialog,
                                                    int errorOrWarning,
                                                    string continueTitle,
                                                    string stopTitle,
                                                    string okayTitle,
                                                    uint requestMessageSequenceNumber)
        {
            // Every reference argument is checked for null, while the integer arguments are stored
            // as given with no range check.
            Verifier.VerifyArgumentIsNotNull(boldLengths, "boldLengths");
            Verifier.VerifyArgumentIsNotNull(boldStart, "boldStart");
            Verifier.VerifyArgumentIsNotNull(source, "source");
            Verifier.VerifyArgumentIsNotNull(details, "details");
            Verifier.VerifyArgumentIsNotNull(continueTitle, "continueTitle");
            Verifier.VerifyArgumentIsNotNull(stopTitle, "stopTitle");
            Verifier.VerifyArgumentIsNotNull(okayTitle, "okayTitle");

            _boldLengths = boldLengths;
            _boldCount = boldCount;
            _boldStart = boldStart;
            _source = source;
            _details = details;
            _typeOfDialog = typeOfDialog;
            _errorOrWarning = errorOrWarning;
            _continueTitle = continueTitle;
            _stopTitle = stopTitle;
            _okayTitle = okayTitle;
            _requestMessageSequenceNumber = requestMessageSequenceNumber;   
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so changes made through it are seen by
        /// every holder of this object; the mediator passes a fresh array built by ToArray.
        /// </summary>
        public int[] BoldLengths()
        {
            return _boldLengths;
        }

        public int[] BoldStart()
        {
            return _boldStart;
        }

        public int BoldCount
        {
            get { return _boldCount; }
        }

        public string Source
        {
            get { return _source; }
        }

        public string Details
        {
            get { return _details; }
        }

        public int TypeOfDialog
        {
            get { return _typeOfDialog; }
        }

        public int ErrorOrWarning
        {
            get { return _errorOrWarning; }
        }

        public string ContinueTitle
        {
            get { return _continueTitle; }
        }

        public string StopTitle
        {
            get { return _stopTitle; }
        }

        public string OkTitle
        {
            get { return _okayTitle; }
        }

        public UInt32 RequestMessageSequenceNumber
        {
            get { return _requestMessageSequenceNumber; }
        }
    }
}
