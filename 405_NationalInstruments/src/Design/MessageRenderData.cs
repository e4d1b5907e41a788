using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (no part declares them; 309's diagram edit control, 341's hardware rows and 381 read them): the
    // message glyph of a view element. A view element's glyph data (ViewElementViewModel.GlyphData) holds one for the
    // messages of its element that the document's edit control (an IMessageGlyphCustomizer) shows a glyph for.

    /// <summary>
    /// The glyph drawn on a view element for the messages of its element.
    /// </summary>
    public class MessageRenderData : NineGridData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageRenderData"/> class.
        /// </summary>
        /// <param name="messages">The messages the glyph stands for.</param>
        public MessageRenderData(IEnumerable<IMessage> messages)
        {
            Messages = messages.ToList();
        }

        /// <summary>Gets the messages the glyph stands for.</summary>
        public IReadOnlyList<IMessage> Messages { get; }

        /// <summary>Gets the most severe of the messages' severities.</summary>
        public MessageSeverity Severity => Messages.Max(message => message.Severity);

        private GlyphSide _side;

        /// <summary>Gets or sets the corner of the element the glyph sits at (341's hardware rows set it): it aligns the
        /// glyph to that corner.</summary>
        public GlyphSide Side
        {
            get
            {
                return _side;
            }

            set
            {
                _side = value;
                HorizontalAlignment = value == GlyphSide.TopLeft || value == GlyphSide.BottomLeft ? HorizontalAlignment.Left : HorizontalAlignment.Right;
                VerticalAlignment = value == GlyphSide.TopLeft || value == GlyphSide.TopRight ? VerticalAlignment.Top : VerticalAlignment.Bottom;
            }
        }

        /// <summary>Gets or sets the point of the element the glyph is centred on, or null to place it by its
        /// <see cref="Side"/> alone.</summary>
        public SMPoint? Hotspot { get; set; }

        /// <inheritdoc />
        public override SMRect ComputeArrangeRect(PlatformVisual forWho, SMRect rect)
        {
            if (Hotspot == null)
            {
                return base.ComputeArrangeRect(forWho, rect);
            }
            var size = DesiredSize;
            var hotspot = Hotspot.Value;
            return new SMRect(rect.X + hotspot.X - (size.Width / 2), rect.Y + hotspot.Y - (size.Height / 2), size.Width, size.Height);
        }
    }

    /// <summary>
    /// The corner of an element a glyph sits at.
    /// </summary>
    public enum GlyphSide
    {
        /// <summary>The top right corner (the default).</summary>
        TopRight,

        /// <summary>The top left corner.</summary>
        TopLeft,

        /// <summary>The bottom left corner.</summary>
        BottomLeft,

        /// <summary>The bottom right corner.</summary>
        BottomRight
    }

    /// <summary>
    /// Decides which messages of a document's elements get a glyph, and customizes the glyphs (implemented by an edit control).
    /// </summary>
    public interface IMessageGlyphCustomizer
    {
        /// <summary>Returns whether a message gets a glyph.</summary>
        /// <param name="message">The message.</param>
        /// <returns>True to show a glyph for it.</returns>
        bool ShouldShowGlyphForMessage(IMessage message);

        /// <summary>Customizes the glyph data of a view element once it is made.</summary>
        /// <param name="viewModel">The view element's view model.</param>
        void CustomizeGlyph(ViewElementViewModel viewModel);
    }

    public partial class DesignerEditControlViewModel
    {
        /// <summary>
        /// Returns whether a message of an element in a designer gets a glyph: errors and warnings do, notes don't.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="designer">The designer showing the element (or null).</param>
        /// <returns>True to show a glyph for the message.</returns>
        public static bool ShouldShowGlyphForMessage(IMessage message, DesignerEditControl designer)
        {
            return message != null && (message.Severity == MessageSeverity.Error || message.Severity == MessageSeverity.Warning);
        }
    }

    public partial class ViewElementViewModel
    {
        private RenderDataCollection _glyphData;

        /// <summary>
        /// Gets the glyphs drawn on the element (made on first use, remade by <see cref="UpdateGlyphData"/>).
        /// </summary>
        public RenderDataCollection GlyphData
        {
            get
            {
                if (_glyphData == null)
                {
                    UpdateGlyphData();
                }
                return _glyphData;
            }
        }

        /// <summary>
        /// Remakes the glyph data (after the element's messages changed) and lets the edit control customize it.
        /// </summary>
        public void UpdateGlyphData()
        {
            var glyphData = new RenderDataCollection();
            CreateGlyphData(glyphData);
            _glyphData = glyphData;
            (DocumentEditor as IMessageGlyphCustomizer)?.CustomizeGlyph(this);
        }

        /// <summary>
        /// Adds the element's glyphs: a message glyph for the messages the edit control shows glyphs for.
        /// </summary>
        /// <param name="renderDataCollection">The glyph data being made.</param>
        protected virtual void CreateGlyphData(RenderDataCollection renderDataCollection)
        {
            var element = Model as Element;
            if (element == null)
            {
                return;
            }
            var customizer = DocumentEditor as IMessageGlyphCustomizer;
            var messages = element.GetMessages()
                .Where(message => customizer?.ShouldShowGlyphForMessage(message) ?? DesignerEditControlViewModel.ShouldShowGlyphForMessage(message, null))
                .ToList();
            if (messages.Count > 0)
            {
                renderDataCollection.Add(new MessageRenderData(messages));
            }
        }
    }
}
