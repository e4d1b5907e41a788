/*
 * A WPF rich text editor that takes over the base box's shortcut and clipboard handling.
 * Keystrokes pass through OnKeyDown: Tab becomes three spaces, Ctrl+B/I/U toggle formatting,
 * Ctrl+S raises an event, and Ctrl+C/X/V go to CopyCut and Paste. CopyCut rebuilds the selected
 * part of each paragraph as detached copies and has an imported generator turn them into XML text
 * for the clipboard. Paste asks an imported helper for the clipboard, locks the box read-only and
 * starts a five-second timer; ClipboardCallback unlocks it and inserts parsed XML, plain text,
 * RTF-derived blocks or a base64 image, while the timer unlocks it if no reply arrives. Insertions
 * go through the X3Insert extension.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Text.RegularExpressions;
using NationalInstruments.Core;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Shared;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.ViewModel;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// X3 RichTextBox derived from .NET RichTextBox
    /// </summary>
    public class X3RichTextBox : RichTextBox
    {
        /// <summary>
        /// Backing delegate for ControlSPressed; add and remove never mutate it but publish a whole
        /// new combined delegate in its place.
        /// </summary>
        private EventHandler<EventArgs> m_controlSPressed;
        /// <summary>
        /// Event is raised when someone hits control+s in the rich text box. 
        /// </summary>
        public event EventHandler<EventArgs> ControlSPressed
        {
            add
            {
                EventHandler<EventArgs> newHandler;
                // Snapshot the current delegate; the combined one is published only if the field
                // still holds this snapshot.
                EventHandler<EventArgs> tempHandler = m_controlSPressed;
                do
                {
                    newHandler = tempHandler;
                    EventHandler<EventArgs> combinedHandler = (EventHandler<EventArgs>)Delegate.Combine(newHandler, value);
                    // CompareExchange returns what the field held at the swap; if another thread
                    // changed it after the read, that value differs from the snapshot and the loop
                    // retries by combining with the newer delegate.
                    tempHandler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref m_controlSPressed, combinedHandler, newHandler);
                }
                while (tempHandler != newHandler);
            }
            remove
            {
                EventHandler<EventArgs> newHandler;
                EventHandler<EventArgs> tempHandler = m_controlSPressed;
                do
                {
                    newHandler = tempHandler;
                    // Delegate.Remove yields the source unchanged when the handler is not in its
                    // list, and null once the last handler is removed, which is what
                    // RaiseControlSPressed tests for.
                    EventHandler<EventArgs> uncombinedHandler = (EventHandler<EventArgs>)Delegate.Remove(newHandler, value);
                    tempHandler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref m_controlSPressed, uncombinedHandler, newHandler);
                }
                while (tempHandler != newHandler);
            }
        }

        private void RaiseControlSPressed()
        {
            // With no subscribers the field is null, so pressing Ctrl+S does nothing beyond being
            // marked handled.
            if (m_controlSPressed != null)
            {
                m_controlSPressed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gets or sets the current copy/paste helper.
        /// </summary>
        [Import(AllowDefault = true)]
        public ICopyPasteHelper CopyPasteHelper { get; set; }

        /// <summary>
        /// Gets or sets the RichTextBoxParser.
        /// </summary>
        [Import]
        public RichTextBoxParser RichTextBoxParser { get; set; }

        /// <summary>
        /// Gets or sets the RichTextBoxGenerate.
        /// </summary>
        [Import]
        public RichTextBoxGenerate RichTextBoxGenerate { get; set; }

        /// <summary>
        /// Gets or sets whether the text wraps at the box's width. WPF's box always wraps at its page
        /// width, so no wrapping is a page wider than any line.
        /// </summary>
        public TextWrapping TextWrapping
        {
            // Any page width that is not NaN reads as NoWrap, including one set by other code, not
            // only the value the setter writes.
            get { return double.IsNaN(Document.PageWidth) ? TextWrapping.Wrap : TextWrapping.NoWrap; }
            set { Document.PageWidth = value == TextWrapping.NoWrap ? 100000 : double.NaN; }
        }

        /// <summary>
        /// When false, pasted line breaks and newline characters are collapsed instead of starting
        /// paragraphs; it is read only in ClipboardCallback's XML and RTF branches.
        /// </summary>
        internal bool AllowNewLines
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="X3RichTextBox"/> class.
        /// </summary>
        public X3RichTextBox()
        {
            // New lines are allowed unless a host turns them off after construction.
            AllowNewLines = true;
            this.Loaded += new RoutedEventHandler(X3RichTextBox_FirstLoaded);
        }

        private void X3RichTextBox_FirstLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing keeps the imports from being satisfied again when the control is
            // unloaded and loaded back into the tree.
            this.Loaded -= new RoutedEventHandler(X3RichTextBox_FirstLoaded);

            // When this check returns true no imports are satisfied, so CopyPasteHelper stays null
            // and OnKeyDown uses default handling for every key, and RichTextBoxGenerate stays
            // null so CopyCut returns at once.
            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }

            // Invokes sticky import process.
            DocumentEditSite.GetEditSite(this).Host.CompositionContainer.SatisfyImportsOnce(this);
        }

        /// <summary>
        /// Process keyboard input.
        /// </summary>
        /// <param name="e">Event information.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {

            // If we don't have access to the web server (no export), just allow keys to be handled normally.
            if (CopyPasteHelper == null)
            {
                // Without a helper even Ctrl+C, Ctrl+X and Ctrl+V take the base path, so the base
                // box's own clipboard handling applies.
                base.OnKeyDown(e);
                return;
            }

            // Still process as normal during read only mode
            if (this.IsReadOnly)
            {
                // Read-only mode skips every custom branch, including Tab replacement and the
                // formatting toggles.
                base.OnKeyDown(e);
                return;
            }

            // Replace tab with 3 spaces.
            if (e.Key == Key.Tab)
            {
                // The spaces go in as a Run at the caret through X3Insert; marking the event
                // handled keeps the base box from also processing Tab.
                Run tabReplacement = new Run { Text = "   " };
                Selection.X3Insert(tabReplacement);
                e.Handled = true;
                return;
            }

            // Process shortcut keys
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                // The test masks out the Control flag, so combinations that add Shift or Alt also
                // reach these cases.
                switch (e.Key)
                {
                    // Control S
                    case Key.S:
                        RaiseControlSPressed();
                        e.Handled = true;
                        break;

                    // Control Z
                    // Control Y
                    case Key.Z:
                    case Key.Y:
                        // Undo and redo still run in the base box, but the event is marked handled
                        // so handlers further up the tree do not also act on it.
                        base.OnKeyDown(e);
                        e.Handled = true;
                        break;

                    // Control B
                    case Key.B:
                        // For a selection mixing weights GetPropertyValue returns
                        // DependencyProperty.UnsetValue, so the type test fails and the else
                        // branch sets Normal; only a selection that is uniformly Normal becomes
                        // Bold.
                        if (Selection.GetPropertyValue(TextElement.FontWeightProperty) is FontWeight && (FontWeight)Selection.GetPropertyValue(TextElement.FontWeightProperty) == FontWeights.Normal)
                        {
                            Selection.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                        }
                        else
                        {
                            Selection.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
                        }
                        e.Handled = true;
                        break;

                    // Control I
                    case Key.I:
                        // As with bold: a selection that mixes italic and normal text fails the
                        // type test and is set to Normal rather than Italic.
                        if (Selection.GetPropertyValue(TextElement.FontStyleProperty) is FontStyle && (FontStyle)Selection.GetPropertyValue(TextElement.FontStyleProperty) == FontStyles.Normal)
                        {
                            Selection.ApplyPropertyValue(TextElement.FontStyleProperty, FontStyles.Italic);
                        }
                        else
                        {
                            Selection.ApplyPropertyValue(TextElement.FontStyleProperty, FontStyles.Normal);
                        }
                        e.Handled = true;
                        break;

                    // Control U
                    case Key.U:
                        // Only a null value turns underline on; any other value, including the
                        // unset marker returned for a mixed selection, clears decorations by
                        // applying null.
                        if (Selection.GetPropertyValue(Inline.TextDecorationsProperty) == null)
                        {
                            Selection.ApplyPropertyValue(Inline.TextDecorationsProperty, TextDecorations.Underline);
                        }
                        else
                        {
                            Selection.ApplyPropertyValue(Inline.TextDecorationsProperty, null);
                        }
                        e.Handled = true;
                        break;

                    // Control X
                    // Control C
                    case Key.X:
                    case Key.C:
                        // Ctrl+X passes true so the selection is removed after copying; Ctrl+C
                        // passes false and only copies.
                        CopyCut(e.Key == Key.X);
                        e.Handled = true;
                        break;

                    // Control V
                    case Key.V:
                        Paste();
                        e.Handled = true;
                        break;

                    default:
                        // Other Ctrl combinations take the base path and are left as the base box
                        // marks them.
                        base.OnKeyDown(e);
                        break;
                }
            }

            // Arrow keys are marked as handled after normal processing.
            else if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Up || e.Key == Key.Down)
            {
                // Arrow keys move the caret in the base box and are then marked handled so routed
                // handlers higher in the tree do not act on them too.
                base.OnKeyDown(e);
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Copies the contents of the selection to the clipboard converting to the XML format
        /// used for the store forward copy/paste operation.
        /// </summary>
        /// <param name="cut">true if this is cut, false if it is copy</param>
        public void CopyCut(bool cut)
        {
            // With no selection or no imported generator nothing is copied, and for a cut nothing
            // is removed either.
            if (Selection == null || RichTextBoxGenerate == null)
            {
                return;
            }

            // One new Paragraph per document paragraph that overlaps the selection; only copies
            // are added, because a WPF text element can belong to only one parent.
            List<Block> selectedLines = new List<Block>();

            // The loop requires every top-level block to be a Paragraph, since each block is cast
            // to one.
            foreach (Paragraph paragraph in this.Document.Blocks)
            {
                // A paragraph qualifies when its content starts before one of the selection ends
                // and ends after one of them.
                if (paragraph.ContentStart.CompareTo(Selection.Start) < 0 || paragraph.ContentStart.CompareTo(Selection.End) < 0)
                {
                    if (paragraph.ContentEnd.CompareTo(Selection.Start) > 0 || paragraph.ContentEnd.CompareTo(Selection.End) > 0)
                    {
                        Paragraph clipboardParagraph = new Paragraph();
                        selectedLines.Add(clipboardParagraph);
                        foreach (Inline inline in paragraph.Inlines)
                        {
                            if (inline is Run)
                            {
                                Run inlineAsRun = (Run)inline;

                                // An inline lying wholly inside the selection is copied as it is,
                                // with its formatting.
                                if (inline.ContentStart.CompareTo(Selection.Start) >= 0 &&
                                    inline.ContentEnd.CompareTo(Selection.End) <= 0)
                                {
                                    clipboardParagraph.Inlines.Add(RichTextBoxHelper.MakeCopy(inlineAsRun));
                                }
                                else
                                {
                                    // Both selection ends inside one run: copy its formatting and
                                    // keep only the selected text.
                                    if ((Selection.Start.Parent == inline) && (Selection.End.Parent == inline))
                                    {
                                        Run run = RichTextBoxHelper.MakeCopy(inlineAsRun);
                                        run.Text = Selection.Text;
                                        clipboardParagraph.Inlines.Add(run);
                                    }
                                    else if (Selection.Start.Parent == inline)
                                    {
                                        Run run = RichTextBoxHelper.MakeCopy(inlineAsRun);

                                        // The selection begins in this run and goes past it; save
                                        // the real end, narrow the selection to the run's end to
                                        // read just that slice, then restore the saved end,
                                        // because Select changes End.
                                        TextPointer temp = Selection.End;
                                        Selection.Select(Selection.Start, inline.ContentEnd);
                                        run.Text = Selection.Text;
                                        clipboardParagraph.Inlines.Add(run);

                                        Selection.Select(Selection.Start, temp);
                                    }
                                    else if (Selection.End.Parent == inline)
                                    {
                                        Run run = RichTextBoxHelper.MakeCopy(inlineAsRun);

                                        // Mirror case: the selection ends in this run, so the real
                                        // start is saved, the slice from the run's start is read,
                                        // and the start is restored.
                                        TextPointer temp = Selection.Start;
                                        Selection.Select(inline.ContentStart, Selection.End);
                                        run.Text = Selection.Text;
                                        clipboardParagraph.Inlines.Add(run);

                                        Selection.Select(temp, Selection.End);
                                    }
                                }
                            }
                            else if (inline is Hyperlink)
                            {
                                Hyperlink inlineAsHyperlink = (Hyperlink)inline;
                                // A hyperlink's first inline is cast to Run, so only that run's
                                // position and text decide what is copied.
                                Run inlineAsRun = (Run)inlineAsHyperlink.Inlines.FirstInline;

                                if (inlineAsRun.ContentStart.CompareTo(Selection.Start) >= 0 &&
                                    inlineAsRun.ContentEnd.CompareTo(Selection.End) <= 0)
                                {
                                    clipboardParagraph.Inlines.Add(RichTextBoxHelper.MakeCopy(inlineAsHyperlink));
                                }
                                else
                                {
                                    if ((Selection.Start.Parent == inlineAsRun) && (Selection.End.Parent == inlineAsRun))
                                    {
                                        Hyperlink hyperlink = RichTextBoxHelper.MakeCopy(inlineAsHyperlink);
                                        ((Run)hyperlink.Inlines.FirstInline).Text = Selection.Text;
                                        clipboardParagraph.Inlines.Add(hyperlink);
                                    }
                                    else if (Selection.Start.Parent == inlineAsRun)
                                    {
                                        Hyperlink hyperlink = RichTextBoxHelper.MakeCopy(inlineAsHyperlink);

                                        TextPointer temp = Selection.End;
                                        // The slice is taken up to the hyperlink's own content
                                        // end, and the text is written into the copy's first run.
                                        Selection.Select(Selection.Start, inline.ContentEnd);
                                        ((Run)hyperlink.Inlines.FirstInline).Text = Selection.Text;
                                        clipboardParagraph.Inlines.Add(hyperlink);

                                        Selection.Select(Selection.Start, temp);
                                    }
                                    else if (Selection.End.Parent == inlineAsRun)
                                    {
                                        Hyperlink hyperlink = RichTextBoxHelper.MakeCopy(inlineAsHyperlink);

                                        TextPointer temp = Selection.Start;
                                        Selection.Select(inline.ContentStart, Selection.End);
                                        ((Run)hyperlink.Inlines.FirstInline).Text = Selection.Text;
                                        clipboardParagraph.Inlines.Add(hyperlink);

                                        Selection.Select(temp, Selection.End);
                                    }
                                }
                            }
                            else
                            {
                                // Inlines of other kinds are copied only when wholly selected;
                                // partly selected ones are left out.
                                if (inline.ContentStart.CompareTo(Selection.Start) >= 0 &&
                                    inline.ContentEnd.CompareTo(Selection.End) <= 0)
                                {
                                    if (inline is LineBreak)
                                    {
                                        // A selected LineBreak is asserted against and not copied.
                                        X3Log.DebugLog.Assert(false, " There should not be any LineBreaks in activities.");
                                    }
                                    else if (inline is InlineUIContainer)
                                    {
                                        // Only InlineUIContainer elements are copied from this
                                        // branch.
                                        clipboardParagraph.Inlines.Add(RichTextBoxHelper.MakeCopy((InlineUIContainer)inline));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The generator turns the collected paragraphs into the XML text that
            // ClipboardCallback later hands to ParseCopyPasteXml.
            string defaultSelection = this.RichTextBoxGenerate.CreateActivityCopyPasteXml(selectedLines);
            Clipboard.SetText(defaultSelection);

            // The clipboard is set before the cut, so a read-only box still copies but keeps its
            // text.
            if (cut)
            {
                if (!this.IsReadOnly)
                {
                    // Inserting an empty Run removes the selected text, because X3Insert clears a
                    // non-empty selection first.
                    Selection.X3Insert(new Run());
                }
            }
        }

        /// <summary>
        /// Pastes the contents of the clipboard into the rich text box.
        /// </summary>
        public void Paste()
        {
            // Paste itself sets read-only, so a second Ctrl+V while a reply is pending does
            // nothing.
            if (this.IsReadOnly)
            {
                return;
            }

            // The helper answers later through ClipboardCallback; until that reply or the timer
            // clears the flag, IsReadOnly is both the lock and the marker that a reply is awaited.
            CopyPasteHelper.GetClipboardContents(ClipboardCallback);
            IsReadOnly = true;
            // A new timer is created for each paste; its handler unhooks and stops it on the first
            // tick.
            DispatcherTimer dispatcherTimer5Seconds = new DispatcherTimer();
            dispatcherTimer5Seconds.Interval = TimeSpan.FromSeconds(5);
            dispatcherTimer5Seconds.Tick += PreventPermanentReadOnly_Tick;
            dispatcherTimer5Seconds.Start();
        }

        /// <summary>
        /// Runs once, five seconds after a paste; if the flag is still set the reply has not come,
        /// so the box is unlocked and any reply arriving later is discarded by ClipboardCallback's
        /// read-only check.
        /// </summary>
        private void PreventPermanentReadOnly_Tick(object sender, EventArgs e)
        {
            DispatcherTimer dispatcherTimer = (DispatcherTimer)sender;
            dispatcherTimer.Tick -= PreventPermanentReadOnly_Tick;
            dispatcherTimer.Stop();
            if (IsReadOnly)
            {
                IsReadOnly = false;
                Console.Error.WriteLine("The webserver is not returning Clipboard contents");
            }
        }

        /// <summary>
        /// The button click event handler to be added to in-rtb buttons at paste time. The documentview will supply this.
        /// </summary>
        internal RoutedEventHandler ButtonClickEventHandler { get; set; }
        /// <summary>
        /// The hyperlink click event handler to be added to in-rtb hyperlinks at paste time. The documentview will supply this.
        /// </summary>
        internal RoutedEventHandler HyperlinkClickEventHandler { get; set; }

        /// <summary>
        /// Receives the clipboard's type name and contents from the helper; text types are tried as
        /// the XML CopyCut writes, RTF and base64 images have their own branches, and other types
        /// are ignored.
        /// </summary>
        private void ClipboardCallback(string clipboardDataType, string clipboardText)
        {
            // Selection.Text is cleared only after the late-reply check below. So a late,
            // discarded reply leaves whatever was selected when it arrives.
            X3Log.DebugLog.Assert(ButtonClickEventHandler != null && HyperlinkClickEventHandler != null, "Warning: ClipboardCallback missing ButtonClickEventHandler or HyperlinkClickEventHandler");

            // Parse the string to determine the original data type, if a valid copy/paste
            // clipboard data type was returned.
            ClipboardDataType clipboardDataTypeEnum = ClipboardHelper.StringToClipboardDataTypeEnum(clipboardDataType);

            // The flag is still set only when this reply answers a pending Paste that the timer
            // has not yet timed out.
            if (IsReadOnly)
            {
                IsReadOnly = false;
                // This is to clear selected stuff before the paste.
                this.Selection.Text = string.Empty;
                // Images added during this paste are stored in the media dictionary of the data
                // context found up the visual tree.
                MediaDictionary mediaDictionary = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;

                if (clipboardDataTypeEnum == ClipboardDataType.UnicodeText || clipboardDataTypeEnum == ClipboardDataType.Text)
                {
                    // A null result means the text is not copy/paste XML, so it is pasted as plain
                    // text, split into paragraphs at newlines by InsertInline.
                    List<Block> items = RichTextBoxParser.ParseCopyPasteXml(clipboardText);
                    if (items == null)
                    {
                        // Try to parse as regular text.
                        InsertInline(new Run() { Text = clipboardText });
                        return;
                    }

                    // Each parsed block is a paragraph; the first joins the caret's paragraph, and
                    // later ones are inserted as new paragraphs, so three clipboard paragraphs
                    // give one merged line plus two new paragraphs.
                    for (int i = 0; i < items.Count; i++)
                    {
                        Paragraph inlines = (Paragraph)items[i];
                        List<Inline> firstInlines = null;
                        bool isFirst = (i == 0);
                        if (isFirst)
                        {
                            firstInlines = new List<Inline>();
                            foreach (Inline inline in inlines.Inlines)
                            {
                                firstInlines.Add(inline);
                            }

                            // The first paragraph's inlines are detached because they are inserted
                            // one at a time at the caret; the paragraph itself is never placed.
                            inlines.Inlines.Clear();
                        }
                        else
                        {
                            // if this insert fails, then the cursor is
                            // most likely between <image> tags so just
                            // skip a line
                            if (Selection.X3Insert(inlines))
                            {
                                // The caret moves to the end of the inserted paragraph, after any
                                // inlines X3Insert moved into it from the split.
                                Selection.Select(inlines.ContentEnd, inlines.ContentEnd);
                            }
                        }

                        // ToList snapshots the live collection before removal; for later
                        // paragraphs it also lifts out inlines moved in by the split, and each is
                        // then reinserted one at a time.
                        List<Inline> removeInlines = inlines.Inlines.ToList();
                        removeInlines.ForEach(inlineToRemove => inlines.Inlines.Remove(inlineToRemove));

                        // The first paragraph replays the inlines saved before clearing, later
                        // ones the inlines just removed.
                        IEnumerable<Inline> iterateInlines = isFirst ? firstInlines : removeInlines;
                        foreach (Inline inline in iterateInlines)
                        {
                            // See if we need to set the cool inline UI stuff.
                            RichTextBoxHelper.TrySetupButton(inline, mediaDictionary, this.ButtonClickEventHandler);
                            RichTextBoxHelper.TrySetupHyperlink(inline, this.HyperlinkClickEventHandler);
                            RichTextBoxHelper.TrySetupInlineImageSource(inline, mediaDictionary);
                            // A LineBreak becomes a paragraph break, or an empty run when new
                            // lines are not allowed, and the caret is then restored to its
                            // previous range.
                            if (inline is LineBreak)
                            {
                                TextPointer start = Selection.Start;
                                TextPointer end = Selection.End;
                                Selection.Select(inline.ElementStart, inline.ElementEnd);
								if (AllowNewLines)
								{
									Selection.X3Insert(new Paragraph());
								}
								else
								{
									Selection.X3Insert(new Run());
								}
                                Selection.Select(start, end);
                            }
							else if (isFirst)
							{
	                            // In the first paragraph every other inline goes straight in at
	                            // the caret without splitting its text at newlines, and the caret
	                            // follows it.
	                            if (Selection.X3Insert(inline))
	                            {
	                                Selection.Select(inline.ContentEnd, inline.ContentEnd);
	                            }
                            }
                            else
                            {
                                // Non-Run inlines in later paragraphs are inserted whole.
                                if (!(inline is Run))
                                {
                                    if (Selection.X3Insert(inline))
                                    {
                                        Selection.Select(inline.ContentEnd, inline.ContentEnd);
                                    }
                                }
                                else
                                {
                                    Run run = (Run)inline;

                                    // In the wiki, \n's sometimes sneak their way back into Text.  This breaks 
                                    // up the Run into new Run-Paragraph pairs at the \n's.
									if (AllowNewLines)
									{
										// CRLF and lone CR are turned into LF before splitting, so
										// "a\r\nb" and "a\rb" both give ["a", "b"].
										string[] splitText = run.Text.Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
										if (splitText.Length > 1)
										{
											Selection.Select(run.ElementStart, run.ElementEnd);

											// Every piece but the last goes in as a formatted copy
											// of the run followed by a paragraph break; "a\nb\nc"
											// gives a, break, b, break, c.
											for (int j = 0; j < splitText.Length - 1; j++)
											{
												Run tempRun = RichTextBoxHelper.MakeCopy(run);
												tempRun.Text = splitText[j];
												Selection.X3Insert(tempRun); ;
												Selection.X3Insert(new Paragraph());
											}

											// The original run object carries the last piece, so
											// it is the run the caret ends after.
											run.Text = splitText[splitText.Length - 1];
											Selection.X3Insert(run);
											Selection.Select(run.ContentEnd, run.ContentEnd);
										}
										else
										{
											Selection.X3Insert(run);
											Selection.Select(run.ContentEnd, run.ContentEnd);
										}
									}
									else
									{
										// With new lines disallowed the breaks are removed
										// outright, so "a\r\nb" is pasted as "ab".
										run.Text = run.Text.Replace("\r", string.Empty).Replace("\n", string.Empty);
										Selection.X3Insert(run);
										Selection.Select(run.ContentEnd, run.ContentEnd);
									}
                                }
                            }
                        }
                    }
                }
                else
                {
                    // try converting rtf into store forward as a native XML format
                    if (clipboardDataTypeEnum == ClipboardDataType.Rtf)
                    {
                        // Embedded base64 images are stored in the media dictionary and their tags
                        // rewritten to file references before parsing.
                        string fixedText = AddRTFImagesToDictionary(clipboardText, mediaDictionary);

                        // Get the inlines.
                        List<Block> blocks;
                        try
                        {
                            // Parse is expected to throw ArgumentException for malformed input,
                            // which drops to the plain-text fallback below.
                            blocks = RichTextBoxParser.Parse(fixedText);
                        }
                        catch (ArgumentNullException ex)
                        {
                            // ArgumentNullException derives from ArgumentException, so this clause
                            // has to come first to keep it out of the plain-text fallback.
                            throw ex;
                        }
                        catch (ArgumentException)
                        {
                            // Malformed XAML Text - treat as regular Text.
                            blocks = new List<Block>();
                            Paragraph paragraph = new Paragraph();
                            paragraph.Inlines.Add(new Run { Text = fixedText });
                            blocks.Add(paragraph);
                        }
                        // Each parsed block is cast to Paragraph, so the parser must return only
                        // paragraphs.
                        foreach (Paragraph paragraph in blocks)
                        {
                            List<Inline> paragraphInlines = new List<Inline>();
                            foreach (var inline in paragraph.Inlines)
                            {
                                RichTextBoxHelper.TrySetupInlineImageSource(inline, mediaDictionary);
                                paragraphInlines.Add(inline);
                            }

                            // Inlines are collected first and then cleared so each is detached
                            // before InsertInline places it in the document.
                            paragraph.Inlines.Clear();

                            foreach (var inline in paragraphInlines)
                            {
                                InsertInline(inline);
                            }

                            // A paragraph break follows every block, the last included, so pasting
                            // one RTF paragraph leaves the caret on a new empty line.
                            if (AllowNewLines)
                            {
                            	Selection.X3Insert(new Paragraph());
                            }
                        }
                    }

                    // We expect the image bits to be encoded as base 64 text.
                    else if (clipboardDataTypeEnum == ClipboardDataType.Base64Image)
                    {
                        try
                        {
                            // Text that is not valid base64 throws here and is caught below, so
                            // nothing is inserted.
                            byte[] imageRaw = Convert.FromBase64String(clipboardText);

                            string fileName = "ImageFromClipboard.png";
                            // AddFile returns the name under which the image was stored, and that
                            // returned name is used from here on, not the requested one.
                            fileName = mediaDictionary.AddFile(fileName, imageRaw);

                            // The image container is built with the box's NoWrap state and its
                            // current rendered width.
                            InlineUIContainer container = RichTextBoxHelper.CreateImageUIContainer(fileName, mediaDictionary, this.TextWrapping == System.Windows.TextWrapping.NoWrap, this.ActualWidth);

                            Selection.X3Insert(container);
                        }
                        catch
                        {
                            // We shouldn't just eat, but we don't know what the remote web server will send back to us...
                            Console.Error.WriteLine("Pasting image into rich text box hit an exception");
                        }
                    }
                }
            }
            else
            {
                // A reply that arrives after the timer unlocked the box is logged and dropped
                // without changing the document.
                Console.Error.WriteLine("The webserver took longer than {0} seconds to return the clipboard and the RTB was unlocked so we're tossing this.", 5);
            }
        }

        /// <summary>
        /// Used by the plain-text fallback and the RTF path; runs are split at newlines into runs
        /// and paragraph breaks whatever AllowNewLines says, and other inlines are inserted whole.
        /// </summary>
        private void InsertInline(Inline inline)
        {
            if (inline is Run)
            {
                Run run = (Run)inline;

                // In the wiki, \n's sometimes sneak their way back into Text.  This breaks 
                // up the Run into new Run-Paragraph pairs at the \n's.
                string[] splitText = run.Text.Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
                // "x\ny" gives a copy holding "x", a paragraph break, and the original run holding
                // "y"; a run with no newline goes in unchanged.
                if (splitText.Length > 1)
                {
                    for (int j = 0; j < splitText.Length - 1; j++)
                    {
                        Run tempRun = RichTextBoxHelper.MakeCopy(run);
                        tempRun.Text = splitText[j];
                        Selection.X3Insert(tempRun); ;
                        Selection.X3Insert(new Paragraph());
                    }

                    run.Text = splitText[splitText.Length - 1];
                    Selection.X3Insert(run);
                }
                else
                {
                    Selection.X3Insert(inline);
                }
            }
            else
            {
                Selection.X3Insert(inline);
            }
        }

        /// <summary>
        /// Finds image tags carrying inline data, stores each decoded payload in the media
        /// dictionary, and rewrites the tag to reference the stored file.
        /// </summary>
        private string AddRTFImagesToDictionary(string text, MediaDictionary mediaDictionary)
        {
            string beginning = "<img data=\"";
            string newBeginning = "<img src=\"";
            // Any run of non-quote characters, so a match ends at the first closing quote.
            string file = @"[^""]*";
            // The escaped slash matches a single slash, so the matched ending is the same four
            // characters as newEnding.
            string ending = @""" \/>";
            string newEnding = @""" />";

            return Regex.Replace(text, beginning + file + ending, m =>
            {
                // Strips the 11-character opening and the 4-character closing: a 19-character
                // match such as <img data="QUJD" /> yields the 4-character payload QUJD.
                string base64Substring = m.Value.Substring(beginning.Length, m.Value.Length - (beginning.Length + newEnding.Length));
                // A payload that is not valid base64 is dropped from the text, because this call
                // runs before the ArgumentException handler around Parse.
                byte[] imageRaw;
                try
                {
                    imageRaw = Convert.FromBase64String(base64Substring);
                }
                catch (FormatException)
                {
                    return string.Empty;
                }

                string fileName = "ImageFromClipboard.png";
                // Each image is stored separately; the returned name goes into the rewritten tag.
                fileName = mediaDictionary.AddFile(fileName, imageRaw);

                // Only the attribute changes from data to src; the value becomes the stored file
                // name.
                return newBeginning + fileName + newEnding;
            });
        }
    }

    /// <summary>
    /// Helper class for Selection tricks that the X3RichTextBox does.
    /// </summary>
    public static class X3SelectionToolExtensions
    {
        /// <summary>
        /// Insert a TextElement at the start of the current selection, and put the cursor at the end of it.
        /// </summary>
        /// <param name="selection">The TextSelection to use.</param>
        /// <param name="element">The TextElement to insert.</param>
        /// <returns>True if successful.</returns>
        public static bool X3Insert(this TextSelection selection, TextElement element)
        {
            // Only InvalidOperationException is caught; it shows an error and returns false, and
            // callers that ignore the result carry on from the same caret.
            try
            {
                // WPF's selection has no Insert: the selection's text is replaced by the element. An inline
                // goes where an empty run splits the text; a paragraph splits the caret's paragraph and
                // takes the second half's inlines.
                if (!selection.IsEmpty) { selection.Text = string.Empty; }
                if (element is Paragraph)
                {
                    // InsertParagraphBreak returns a position in the new second paragraph, which
                    // holds the text that followed the caret.
                    Paragraph after = selection.Start.InsertParagraphBreak().Paragraph;
                    // The snapshot allows removal while iterating; moved inlines are appended
                    // after the element's own content, so text after the caret ends up behind the
                    // inserted paragraph's text.
                    foreach (Inline inline in after.Inlines.ToList()) { after.Inlines.Remove(inline); ((Paragraph)element).Inlines.Add(inline); }
                    // The element takes the place of the second half, which is then removed from
                    // the block list.
                    after.SiblingBlocks.InsertAfter(after, (Paragraph)element);
                    after.SiblingBlocks.Remove(after);
                    // The caret lands at the start of an inserted paragraph, so callers that want
                    // its end select ContentEnd themselves.
                    selection.Select(element.ContentStart, element.ContentStart);
                }
                else
                {
                    // This Run constructor places the empty run at the caret, splitting any run
                    // there, and gives a sibling to insert after.
                    Run anchor = new Run(string.Empty, selection.Start);
                    // An element that is neither a Paragraph nor an Inline fails this cast, which
                    // the catch below does not handle.
                    anchor.SiblingInlines.InsertAfter(anchor, (Inline)element);
                    anchor.SiblingInlines.Remove(anchor);
                    // The caret is placed right after the inserted inline.
                    selection.Select(element.ElementEnd, element.ElementEnd);
                }
            }
            catch (InvalidOperationException)
            {
                // The error is shown before returning false, so every failed insertion is reported
                // to the user.
                MessageDialog.ShowError(MessagesWarningsErrors.RichTextInvalidInsertionError);
                return false;
            }

            return true;
        }
    }
}
