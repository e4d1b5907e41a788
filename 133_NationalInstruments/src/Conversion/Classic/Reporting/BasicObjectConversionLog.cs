using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// Tracks the progress of the conversion, convenient for reporting and reports.
    /// All BasicObjects have this class instantiated for them during conversion operations.
    /// </summary>
    public class BasicObjectConversionLog : IMessageLog
    {
        /// <summary>
        /// Nested conversions form a stack. The top entry is the innermost object, and messages are
        /// attached to it until its End call.
        /// </summary>
        private readonly Stack<CurrentObjectInConversion> _objectsUnderConversion = new Stack<CurrentObjectInConversion>();
        /// <summary>
        /// This holds messages of finished objects, plus messages logged while no object is being
        /// converted.
        /// </summary>
        private readonly List<ConversionMessage> _completedMessages = new List<ConversionMessage>();

        private class CurrentObjectInConversion
        {
            internal BasicObject CurrentGenObject;
            internal Content NextGenObject;
            /// <summary>
            /// These messages are pending until the object's EndObjectConversion moves them to
            /// _completedMessages.
            /// </summary>
            internal List<ConversionMessage> Messages = new List<ConversionMessage>();
        }

        /// <summary>
        /// Null when nothing is being converted, so a message logged then goes directly to the
        /// completed list.
        /// </summary>
        private CurrentObjectInConversion CurrentObjectUnderConversion => _objectsUnderConversion.Count > 0 ? _objectsUnderConversion.Peek() : null;

        /// <summary>
        /// Gets read-only access to the messages collected while converting the requested file.
        /// </summary>
        public IEnumerable<ConversionMessage> Messages
        {
            // The reason for _objectsUnderConversion.SelectMany: If we fail to find any conversion messages in the CompletedMessages query, we want to check the messages for the current object that is being converted.  In case where the conversion fails, we do not update the _objectsUnderConversion stack to clear elements out of the stack. Therefore, we want to check the messages for all elements (including all child/grand-child elements) in the _objectsUnderConversion stack to find the messages they reported.
            get { return _objectsUnderConversion.SelectMany(o => o.Messages).Concat(_completedMessages); }
        }

        /// <summary>
        /// Adds the message to the converted file.
        /// </summary>
        /// <remarks>
        /// Implemented from IMessageLog
        /// </remarks>
        /// <param name="conversionMessage">Information about the issue encountered during conversion.</param>
        public void LogMessage(ConversionMessage conversionMessage)
        {
            // The Error tag, not Level, decides whether the event source is notified. This happens
            // before the duplicate check, so a suppressed duplicate still raises the event.
            if (conversionMessage.MessageTags.Contains(MessageTag.Error))
            {
                ConversionEventSource.Log.ErrorOccurredDuringConversion(conversionMessage.Text);
            }

            // See comments in the property named IsUniquePerConversionEntry.  This is useful in a unique scenario, if the same problem occurs multiple times while 
            // Converting an LVClass or an LVlib (because these two objects get converted twice)

            // Just because there are multiple articles doesn't mean we should return them multiple times if we're only supposed to return a unique one.
            // The "Conversion Entry" to which this log belongs is a single file.
            if (conversionMessage.IsUniquePerConversionEntry && Messages.Any(m => m.MessageId == conversionMessage.MessageId))
            {
                // The duplicate check looks at both pending and completed messages. With an empty
                // MessageId, every unique message after the first empty-id one is dropped.
                return;
            }

            // Add the message to either the pending log of the un-back-paired object or the COMPLETED collection
            // The goal here is that we accumulate messages that pertain to NOT YET converted objects and hold them until that bit is done.
            // At that point we can move the messages into the permanent collection.
            var containingObject = CurrentObjectUnderConversion;
            if (containingObject != null)
            {
                // Object info is captured only for messages attached to an object in conversion.
                // Messages logged when the stack is empty get none.
                conversionMessage = AddCurrentObjectInfoToMessage(conversionMessage);
                containingObject.Messages.Add(conversionMessage);
            }
            else
            {
                _completedMessages.Add(conversionMessage);
            }
        }

        private ConversionMessage AddCurrentObjectInfoToMessage(ConversionMessage conversionMessage)
        {
            // AbortedConverting calls this after the stack may already hold entries, so the null
            // check keeps capture optional.
            if (CurrentObjectUnderConversion == null)
            {
                return conversionMessage;
            }

            if (CurrentObjectUnderConversion.CurrentGenObject != null && conversionMessage.ConversionInfoCapture.HasFlag(ConversionInfoCapture.AutoCaptureCurrentGenInfo))
            {
                // The id is written with the invariant culture so the text does not change with
                // the user's locale.
                conversionMessage.CurrentGenObjectId = CurrentObjectUnderConversion.CurrentGenObject.UniqueID.ToString(CultureInfo.InvariantCulture);
                conversionMessage.CurrentGenObjectName = CurrentObjectUnderConversion.CurrentGenObject.GetType().Name;
            }

            if (CurrentObjectUnderConversion.NextGenObject != null && conversionMessage.ConversionInfoCapture.HasFlag(ConversionInfoCapture.AutoCaptureNextGenInfo))
            {
                // A weak reference is used so a logged message does not keep the created content
                // alive.
                conversionMessage.NextGenContent = new WeakReference<Content>(CurrentObjectUnderConversion.NextGenObject);
            }

            return conversionMessage;
        }

        /// <summary>
        /// Removes ConversionMessages about the deleted NextGen object's subtree from the log.
        /// The subtree is removed, if the conversion is cancelled before saving the new document.
        /// (This is useful for the MassCompile Scenario, because it does conversion step first. Otherwise, the logs will keep adding up and get flooded.)
        /// </summary>
        /// <param name="content">The parent content.</param>
        public void RemoveConversionMessagesForSelfAndDescendantDeletedNextGenObjects(Content content)
        {
            // Every content in the subtree is removed by id, breadth first. Completed messages
            // whose weak target was already collected stay in the log.
            foreach (var contentInHeirarchy in content.GetSelfAndDescendantsBreadthFirst().OfType<Content>())
            {
                RemoveConversionMessagesForDeletedNextGenObject(contentInHeirarchy);
            }
        }

        /// <summary>
        /// Removes ConversionMessages about the deleted NextGen object from the log.
        /// The single content is removed, if the conversion is cancelled before saving the new document.
        /// (This is useful for the MassCompile Scenario, because it does conversion step first. Otherwise, the logs will keep adding up and get flooded.)
        /// </summary>
        /// <param name="content">The content to be removed.</param>
        public void RemoveConversionMessagesForDeletedNextGenObject(Content content)
        {
            ContentId contentId;
            // Only completed messages are searched. Messages still pending on the stack are not
            // removed.
            _completedMessages.RemoveAll(message => message.NextGenContent != null && TryGetContentId(message.NextGenContent, out contentId) && contentId == content.Identifier);
        }

        /// <summary>
        /// Gets the content id.
        /// </summary>
        /// <param name="content">The content</param>
        /// <param name="contentId">The content id. This is Empty Id, if the content could not be retrieved.</param>
        /// <returns>True, if the content is retrieved and a weak reference to the content could be passed into the out parameter</returns>
        private bool TryGetContentId(WeakReference<Content> content, out ContentId contentId)
        {
            Content contentValue;
            if (content.TryGetTarget(out contentValue))
            {
                contentId = contentValue.Identifier;
                return true;
            }

            contentId = ContentId.EmptyId;
            return false;
        }

        /// <summary>
        /// Called by the conversion framework to identify when conversion of an object is beginning.
        /// Used by the report framework to properly track CurrentGen and NextGen objects and relay Messages
        /// back to the client.
        /// </summary>
        public void BeginConversion()
        {
            // The pushed frame has a null CurrentGenObject, so current-generation info is never
            // captured for it. It still groups its messages until the matching End call.
            BeginObjectConversion(null);
        }

        /// <summary>
        /// Called by the conversion framework to identify when conversion of an object is beginning.
        /// Used by the report framework to properly track CurrentGen and NextGen objects and relay Messages
        /// back to the client.
        /// </summary>
        /// <param name="currentGenObject">The object currently being converted</param>
        public void BeginObjectConversion(BasicObject currentGenObject)
        {
            // Each Begin must be paired with one End. An unmatched Begin leaves messages pending
            // until FinishedConverting flushes them.
            _objectsUnderConversion.Push(new CurrentObjectInConversion() { CurrentGenObject = currentGenObject });
        }

        /// <summary>
        /// Called by the conversion framework to identify when a NextGen article is created while converting the CurrentGen object.
        /// Used by the report framework to properly track CurrentGen and NextGen objects and relay Messages
        /// back to the client.
        /// </summary>
        /// <param name="content">The NextGen article which will be added to the active module during this batch</param>
        public void NextGenContentCreated(Content content)
        {
            // This only records the content on the top frame. Calling it with an empty stack and
            // non-null content throws.
            UpdateNextGenIds(content);
        }

        /// <summary>
        /// Called by the conversion framework to identify when conversion of any object has ended.
        /// Used by the report framework to properly track CurrentGen and NextGen objects and relay Messages
        /// back to the client.
        /// </summary>
        public void EndConversion()
        {
            EndObjectConversion(null);
        }

        /// <summary>
        /// Called by the conversion framework to identify when conversion of an object has ended.
        /// Used by the report framework to properly track CurrentGen and NextGen objects and relay Messages
        /// back to the client.
        /// </summary>
        /// <param name="currentGenObject">The object currently being converted</param>
        public void EndObjectConversion(BasicObject currentGenObject)
        {
            // The argument is ignored. The top frame is always the one closed, so calls must be
            // strictly nested.
            if (!_objectsUnderConversion.IsEmpty())
            {
                // We have the completion of an object itself.
                // In this case, the messages are accumulated on the CurrentObjectUnderConversion still.
                // Then, we remove it from the stack.
                _completedMessages.InsertRange(_completedMessages.Count, CurrentObjectUnderConversion.Messages);

                _objectsUnderConversion.Pop();
            }

            if (!_objectsUnderConversion.IsEmpty())
            {
                // we have a further parent object, which is still being converted
                var conversionContext = _objectsUnderConversion.Peek();
                // Re-applying the parent's NextGenObject lets messages logged in the parent before
                // its content existed pick it up. If that object is still null, nothing changes.
                UpdateNextGenIds(conversionContext.NextGenObject);
            }
        }

        private void FlushAccumulatedMessages()
        {
            while (_objectsUnderConversion.Count > 0)
            {
                // Each frame is closed from the top down until the stack is empty, so every
                // pending message ends up in the completed list.
                EndObjectConversion(_objectsUnderConversion.Peek().CurrentGenObject);
            }
        }

        /// <summary>
        /// Called when the entire conversion has hit a cancelling condition.
        /// </summary>
        public void AbortedConverting(IEnumerable<ConversionMessage> failureMessages)
        {
            // Everything collected so far is discarded. Only the failure messages remain, with the
            // current object's info captured before the stack is cleared.
            _completedMessages.Clear();
            failureMessages.ForEach(m => _completedMessages.Add(AddCurrentObjectInfoToMessage(m)));
            // The stack is cleared last, so AddCurrentObjectInfoToMessage above still sees the
            // innermost object.
            _objectsUnderConversion.Clear();
        }

        /// <summary>
        /// This method is only used when the log was used to log exceptions raised during the conversion process.  This is now deprecated and all calls to this method
        /// immediately re-throw the exception that the conversion framework is aborting on.  Adding a call to this method will cause templates shipped in future
        /// to continually call this method as they get converted through the Classic CLI.
        /// </summary>
        [Obsolete("Call the AbortedConverting method that takes the messages related to the failure instead.")]
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void AbortedConverting()
        {
            // This method is here for binary compatibility with released versions of the Library (<=13.1).
            FlushAccumulatedMessages();
        }

        /// <summary>
        /// Called when the entire conversion has finished, and the generated NextGen Document has been saved.
        /// </summary>
        public void FinishedConverting()
        {
            // Frames left open by nested conversions are flushed, so their messages are not lost
            // from Messages.
            FlushAccumulatedMessages();
        }

        private void UpdateNextGenIds(Content content)
        {
            // The context may not be about this object. In that case it is
            //   discussing a child.
            bool apply = content != null;
            if (apply)
            {
                if (!_objectsUnderConversion.IsEmpty())
                {
                    // It is considered conversion of an item if its NextGenObject is unset.
                    // The NextGenObject may already be set, for cases where there are multiple NextGen
                    //   objects for one CurrentGen object.
                    apply = CurrentObjectUnderConversion.NextGenObject == null;

                    // set the current object content.
                    CurrentObjectUnderConversion.NextGenObject = content;
                }
            }

            if (apply)
            {
                // update new messages which are accumulated while converting the current object.
                if (CurrentObjectUnderConversion != null)
                {
                    // Messages that already hold a content, or did not ask for capture, are left
                    // unchanged.
                    foreach (var message in CurrentObjectUnderConversion.Messages.Where(MessageNeedsNextGenContentCaptured))
                    {
                        message.NextGenContent = new WeakReference<Content>(content);
                    }
                }
                else
                {
                    // This is reached only with non-null content and an empty stack.
                    throw new InvalidStateException("CurrentObjectUnderConversion is null, wrap the conversion of the object with OnBeginConversion() and OnEndConversion()");
                }
            }
        }

        private bool MessageNeedsNextGenContentCaptured(ConversionMessage message)
        {
            return message.NextGenContent == null && message.ConversionInfoCapture.HasFlag(ConversionInfoCapture.AutoCaptureNextGenInfo);
        }
    }
}
