using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Windows.Controls;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Displays an indicator on a visual-to-model translated control to visually indicate the attached model element has messages.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class MessageAdorner : Adorner
    {
        private List<Message> _messages;
        private MessageAdornerControl _adornerControl;
        private VisualCollection _visualChildren;
        private Element _element;

        /// <summary>
        /// Creates a new instance of the class MessageAdonrner.
        /// </summary>
        /// <param name="visual">The visual to attach the adorner to</param>
        /// <param name="modelElement">The model element that will show messages</param>
        internal MessageAdorner(FrameworkElement visual, Element modelElement)
            : base(visual)
        {
            // Kept here so the icon severity can be worked out again whenever a message is added
            // or removed.
            _messages = new List<Message>();
            _element = modelElement;

            _visualChildren = new VisualCollection(this);
            _adornerControl = new MessageAdornerControl();
            _visualChildren.Add(_adornerControl);
            // A left click on the icon opens the message window; other clicks on the adorned
            // element are not captured here.
            _adornerControl.MouseLeftButtonDown += ShowMessages;
        }

        /// <summary>
        /// Gets the model element showing messages
        /// </summary>
        public Element MessageElement
        {
            get { return _element; }
        }

        private void ShowMessages(object sender, MouseButtonEventArgs e)
        {
            var editSite = DocumentEditSite.GetEditSite(this);
            if (editSite != null)
            {
                // Missing edit site or window means the click is left unhandled and nothing opens.
                var window = editSite.ShowToolWindow(StandardToolWindowIDs.MessageWindowID, true);
                if (window != null)
                {
                    var messageWindow = (IMessageWindow)window;
                    // Highlights all the messages on the element, not only those added to this
                    // adorner.
                    messageWindow.HighlightMessages(_element.Messages);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Implements MeasureOverride.    
        /// </summary>
        /// <param name="constraint">Constraints as a System.Windows.Size.</param>
        /// <returns>A <see cref="System.Windows.Size"/> representing the measured area.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            _adornerControl.Measure(constraint);
            // Reports zero size so the adorner takes no layout space; the icon is placed by
            // ArrangeOverride.
            return new Size();
        }

        /// <summary>
        /// Implements ArrangeOverride.
        /// </summary>
        /// <param name="finalSize">Final size of the area.</param>
        /// <returns>The <see cref="Size"/> that represents the arranged size of this Adorner (<paramref name="finalSize"/>).</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var customizableHighlight = AdornedElement as ICustomizeMessageHighlight;
            if (customizableHighlight != null)
            {
                // The element picks its own icon point, mapped into adorner space, and the icon
                // keeps its measured size.
                var point = customizableHighlight.MessagePosition;
                var transform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);
                point = transform.Transform(point);
                _adornerControl.Arrange(new Rect(point, _adornerControl.DesiredSize));
            }
            else
            {
                var rect = UIHelpers.GetVisualBoundingRect((FrameworkElement)AdornedElement, this);
                // Otherwise the icon frame covers the element's bounds plus 2 on every side, e.g.
                // 50x20 at (0,0) becomes 54x24 at (-2,-2).
                rect = rect.Inflated(2.0, 2.0);
                _adornerControl.Arrange(rect);
            }
            return finalSize;
        }

        /// <summary>
        /// Gets the number of child elements in the visual tree.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return _visualChildren.Count; }
        }

        /// <summary>
        /// Gets the child at the specified index.
        /// </summary>
        /// <param name="index">Index of the child element.</param>
        /// <returns>A child element within the visual tree.</returns>
        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        /// <summary> 
        /// Override this method and return a new Transform derived class if the
        /// element will be RenderTransformed.
        /// </summary>
        /// <param name="transform">GeneralTransform.</param>
        /// <returns>A new GeneralTransform for the element.</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // Ignores the given transform and returns an identity translation, so the adorner is
            // not moved with the element's render transform.
            return new TranslateTransform();
        }

        private void UpdateMessageSeverity()
        {
            // Starts at Information, so an empty list gives the Information style, which is the
            // same yellow style as Warning.
            var severity = MessageSeverity.Information;
            foreach (var m in _messages)
            {
                // Relies on the enum order placing higher severity at larger values; the highest
                // one wins.
                if (m.Severity > severity)
                    severity = m.Severity;
            }
            _adornerControl.SetSeverity(severity);
        }

        /// <summary>
        /// Add a message to this adorner.
        /// </summary>
        /// <param name="message">Message to be added.</param>
        public void AddMessage(Message message)
        {
            _messages.Add(message);
            UpdateMessageSeverity();
        }

        /// <summary>
        /// Remove the <see cref="Message"/> from this adorner.
        /// </summary>
        /// <param name="message"><see cref="Message"/> to be removed.</param>
        /// <returns>Returns true if the message is removed.</returns>
        public bool RemoveMessage(Message message)
        {
            // Removes one instance only; a message added twice stays until it is removed again.
            if (_messages.Contains(message))
            {
                _messages.Remove(message);
                UpdateMessageSeverity();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used to determine if the <see cref="MessageAdorner"/> has any <see cref="Message"/> remaining within itself.
        /// </summary>
        /// <returns>If this adorner has any messages.</returns>
        public bool HasMessages()
        {
            return _messages.Count != 0;
        }
    }
}
