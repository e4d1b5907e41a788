using System;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Bridges parsed target replies to event subscribers; each On method raises its event only
    /// when someone is subscribed.
    /// </summary>
    internal class RemoteNativeTargetDeployerMediator
    {
        // Triggered when download manifest ack is received. 
        public event EventHandler<ErrorCodeEventArgs> DownloadManifestAck;

        // Triggered when requested link obj info is received.
        public event EventHandler<RequestLinkObjEventArgs> RequestLinkObj;

        public event EventHandler<ErrorCodeEventArgs> DownLoadAck;

        // Triggered when test set is cleaned up and back into pristine condition.
        public event EventHandler CleanedUpTestSet;

        /// <summary>
        /// Handles call back for Download Manifest Ack message.
        /// </summary>
        /// <param name="errorCode">The error code received from Download Manifest Ack.</param>
        public void OnDownloadManifestAcknowledged(Int32 errorCode)
        {
            // With no subscriber the acknowledgement is dropped without any error.
            if (null != DownloadManifestAck)
            {
                DownloadManifestAck(this, new ErrorCodeEventArgs(errorCode));
            }
        }

        public void OnRequestLinkObj(CompilableDefinitionName identity, uint requestSequenceNumber)
        {
            if (RequestLinkObj != null)
            {
                RequestLinkObj(this, new RequestLinkObjEventArgs(identity, requestSequenceNumber));
            }
        }

        public void OnDownLoadAck(Int32 errorCode)
        {
            if (DownLoadAck != null)
            {
                DownLoadAck(this, new ErrorCodeEventArgs(errorCode));
            }
        }

        /// <summary>
        /// Handles call back for Cleaned Up Test Set message.
        /// </summary>
        public void OnCleanedUpTestSet()
        {
            if (CleanedUpTestSet != null)
            {
                CleanedUpTestSet(this, EventArgs.Empty);
            }
        }
    }
}
