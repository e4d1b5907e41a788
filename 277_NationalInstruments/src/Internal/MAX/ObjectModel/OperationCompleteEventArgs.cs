using System;
using System.Collections.Generic;

namespace NationalInstruments.Internal.MAX.ObjectModel
{
    /// <include file="CodeDocComments.xml" path="doc/members/member[@name='T:NationalInstruments.Internal.MAX.ObjectModel.OperationCompleteEventArgs']/*"/>
    public class OperationCompleteEventArgs : EventArgs
    {
        /// <include file="CodeDocComments.xml" path="doc/members/member[@name='M:NationalInstruments.Internal.MAX.ObjectModel.OperationCompleteEventArgs.#ctor(System.Int32)']/*"/>
        public OperationCompleteEventArgs(int result) : this(result, string.Empty)
        {
        }

        /// <include file="CodeDocComments.xml" path="doc/members/member[@name='M:NationalInstruments.Internal.MAX.ObjectModel.OperationCompleteEventArgs.#ctor(System.Int32,System.String)']/*"/>
        public OperationCompleteEventArgs(int result, string detailedMessage) : this(
            new List<OperationResult>(),
            null)
        {
            // The tag stays null, and the list always holds exactly this one result.
            Results.Add(new OperationResult { Code = result, DetailedMessage = detailedMessage });
        }

        /// <summary>
        /// Constructs an OperationCompleteEventArgs object
        /// </summary>
        /// <param name="results">Operation Results returned in the event args</param>
        /// <param name="tag">An object's owner can use to determine which event was raised</param>
        internal OperationCompleteEventArgs(List<OperationResult> results, object tag)
        {
            // The list is stored as passed, not copied, so later changes by the caller show up
            // here.
            Results = results;
            Tag = tag;
        }

        /// <include file="CodeDocComments.xml" path="doc/members/member[@name='P:NationalInstruments.Internal.MAX.ObjectModel.OperationCompleteEventArgs.Results']/*"/>
        public List<OperationResult> Results { get; private set; }
        
        /// <include file="CodeDocComments.xml" path="doc/members/member[@name='P:NationalInstruments.Internal.MAX.ObjectModel.OperationCompleteEventArgs.Tag']/*"/>
        public object Tag { get; private set; }    

        /// <include file="CodeDocComments.xml" path="doc/members/member[@name='P:NationalInstruments.Internal.MAX.ObjectModel.OperationCompleteEventArgs.FirstErrorOrWarning']/*"/>
        public OperationResult FirstErrorOrWarning
        {
            get
            {
                // A fresh result stands for "nothing found", so an empty list or one holding only
                // zero codes returns it rather than null. Its Code must be zero for the warning
                // check below to work.
                OperationResult firstWarning = new OperationResult();
                foreach (OperationResult result in Results)
                {
                    // An error wins even when a warning came before it in the list. Among positive
                    // codes, only the first one is kept.
                    if (result.Code < 0)
                    { 
                        //Found error
                        return result;
                    }
                    else if (result.Code > 0 && firstWarning.Code == 0)
                    {
                        //First warning found
                        firstWarning = result;
                    }
                }

                //No errors found, return first warning instead
                return firstWarning;
            }
        }
    }
}
