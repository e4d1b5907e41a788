/*
 * Two operations that run a Browser lookup inside AsyncOperationBase and report through
 * PostOperationComplete. One takes a location string from AsyncState.Tag; the other takes a parent
 * BrowserItem. Each catches any exception from the browse and hands it to the completion callback
 * in GetSubitemsCompletedEventArgs, together with the caller's UserSuppliedState, instead of
 * letting it escape.
 */
using System;

namespace NationalInstruments.NetworkVariable.Internal
{
    // Asynchronously browses for the subitems at a specified location.
    internal class AsyncBrowseByLocationOperation : AsyncOperationBase
    {
        public AsyncBrowseByLocationOperation(Browser browser, AsyncOperationCompleteCallback operationComplete)
            : base(operationComplete)
        {
            _browser = browser;
        }

        protected override void PerformWork(AsyncState asyncState)
        {
            // Perform the browse.
            Exception exception = null;
            // Starts as an empty array so a failed browse reports no items rather than null
            // results.
            var results = new BrowserItem[0];
            // The as operator yields null when Tag is not a string, and that null is passed to
            // GetSubitems unchanged.
            string rootLocation = asyncState.Tag as string;
            try
            {
                results = _browser.GetSubitems(rootLocation);
            }
            catch (Exception exp)
            {
                exception = exp;
            }

            // Post the result to operation complete.
            var eventArgs = new GetSubitemsCompletedEventArgs(results, exception, false,
                asyncState.Operation.UserSuppliedState);

            PostOperationComplete(asyncState, eventArgs);
        }

        private Browser _browser;
    }

    // Asynchronously performs a browse for the subitmes of a specified item.
    internal class AsyncBrowseByItemOperation : AsyncOperationBase
    {
        public AsyncBrowseByItemOperation(Browser browser, AsyncOperationCompleteCallback operationComplete)
            : base(operationComplete)
        {
            _browser = browser;
        }

        protected override void PerformWork(AsyncState asyncState)
        {
            // Perform the browse.
            Exception exception = null;
            var results = new BrowserItem[0];
            // Same pattern as the location browse, with a BrowserItem in Tag; a Tag of another
            // type becomes null.
            var parentItem = asyncState.Tag as BrowserItem;
            try
            {
                results = _browser.GetSubitems(parentItem);

            }
            catch (Exception exp)
            {
                exception = exp;
            }

            // Post the result to operation complete.
            var eventArgs = new GetSubitemsCompletedEventArgs(results, exception, false,
                asyncState.Operation.UserSuppliedState);

            PostOperationComplete(asyncState, eventArgs);
        }

        private Browser _browser;
    }
}
