using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Contains methods for creating bulleted and numbered lists
    /// </summary>
    public static class RichTextBoxBulleting
    {
        /// <summary>
        /// Dictionary containing the font family and character for the various bullet types
        /// </summary>
        private static Dictionary<BulletType, Tuple<string, char>> _bulletTypeToFontAndChar =
            new Dictionary<BulletType, Tuple<string, char>>()
            {
                {
                    BulletType.SmallFilledCircle,
                    new Tuple<string, char>("Verdana", '•')
                },
                {
                    BulletType.LargeFilledCircle,
                    new Tuple<string, char>("Verdana", '●')
                },
                {
                    BulletType.SmallEmptyCircle,
                    new Tuple<string, char>("Verdana", '◦')
                },
                {
                    BulletType.LargeEmptyCircle,
                    new Tuple<string, char>("Verdana", '○')
                },
                {
                    BulletType.SmallBlackSquare,
                    new Tuple<string, char>("Verdana", '▪')
                },
                {
                    BulletType.RightBlackArrow,
                    new Tuple<string, char>("Verdana", '►')
                },
                {
                    BulletType.SingleRightArrow,
                    new Tuple<string, char>("Verdana", '›')
                },
                {
                    BulletType.DoubleRightArrow,
                    new Tuple<string, char>("Verdana", '»')
                },
                {
                    BulletType.Lozenge,
                    new Tuple<string, char>("Verdana", '◊')
                }
            };

        /// <summary>
        /// Used both when writing numbers and when matching them. Changing it changes which
        /// existing numbers are recognized and removed.
        /// </summary>
        private static string _numberSeperator = ".";

        /// <summary>
        /// Checks if a given string contains a bullet at the beginning
        /// </summary>
        /// <param name="s">String to check</param>
        /// <returns>Flag indicating whether the string begins with a bullet</returns>
        private static bool IsBullet(string s)
        {
            // Matches any known bullet character followed by two spaces, which is the prefix
            // AddBulleting writes.
            Regex r = new Regex("^[" + Regex.Escape(new string(_bulletTypeToFontAndChar.Values.Select(t => t.Item2).ToArray())) + "]  ");
            return r.IsMatch(s);
        }

        /// <summary>
        /// Checks if a given string contains a number at the beginning
        /// </summary>
        /// <param name="s">String to check</param>
        /// <returns>Flag indicating whether the string begins with a number</returns>
        public static bool IsNumber(string s)
        {
            // Any run of digits, including none, then the separator and two spaces. Both "1.  x"
            // and ".  x" match.
            Regex r = new Regex("^[0-9]*" + Regex.Escape(_numberSeperator) + "  ");
            return r.IsMatch(s);
        }

        /// <summary>
        /// Adds or removes bullets for the richTextBox editor passed in
        /// </summary>
        /// <param name="richTextBox">RichTextBox for which this is being done</param>
        /// <param name="bulletType">Bullet type being set</param>
        public static void AddOrRemoveBullets(
            RichTextBox richTextBox,
            BulletType bulletType,
            X3LanguageProvider x3LanguageProvider)
        {
            // With no paragraphs selected, nothing changes.
            var paragraphsSelected = richTextBox.GetParagraphsInSelection();
            if (paragraphsSelected.Count == 0)
            {
                return;
            }

            bool allParagraphsHadBullets = false;
            bool allParagraphsHadNumbers = false;

            // Removal runs first and the result decides what to add, which makes this a toggle. If
            // every paragraph already had the requested kind of marker, they are left plain.
            // Otherwise all selected paragraphs get the requested marker, for example numbers are
            // swapped for bullets.
            RemoveBulletingOrNumbering(
                richTextBox,
                paragraphsSelected,
                out allParagraphsHadBullets,
                out allParagraphsHadNumbers);

            if (bulletType == BulletType.Numbers)
            {
                if (!allParagraphsHadNumbers)
                {
                    AddNumbering(richTextBox, paragraphsSelected);
                }
            }
            else
            {
                if (!allParagraphsHadBullets)
                {              
                    AddBulleting(richTextBox, paragraphsSelected, bulletType, x3LanguageProvider);
                }
            }

            //// Reselect all the paragraphs of text we're working on, to assist with the repeat guesture
            richTextBox.Selection.Select(
                paragraphsSelected[0].ContentStart,
                paragraphsSelected[paragraphsSelected.Count - 1].ContentEnd);
        }

        /// <summary>
        /// Adds numbering for bulleted list
        /// </summary>
        /// <param name="richTextBox">RichTextBox for which this is being done</param>
        /// <param name="paragraphsSelected">Paragraphs selected</param>
        private static void AddNumbering(RichTextBox richTextBox, List<Paragraph> paragraphsSelected)
        {
            // Numbering restarts at 1 on every call, giving "1.  ", "2.  " and so on, regardless
            // of any list before the selection.
            var number = 1;
            foreach (Paragraph p in paragraphsSelected)
            {
                richTextBox.Selection.Select(p.ContentStart, p.ContentStart);
                // Writes digits, the separator and two spaces, the same form IsNumber matches.
                richTextBox.Selection.X3Insert(new Run() { Text = string.Empty + number + _numberSeperator + "  " });

                number++;
            }
        }

        /// <summary>
        /// Adds bulleting for bulleted list
        /// </summary>
        /// <param name="richTextBox">RichTextBox for which this is being done</param>
        /// <param name="paragraphsSelected">Paragraphs selected</param>
        private static void AddBulleting(
            RichTextBox richTextBox,
            List<Paragraph> paragraphsSelected,
            BulletType bulletType,
            X3LanguageProvider x3LanguageProvider)
        {
            //// Add bulleting
            foreach (Paragraph p in paragraphsSelected)
            {
                // The two spaces go in first and the bullet is then inserted before them. The
                // result is the bullet followed by two spaces, with the bullet in its own Run
                // carrying the bullet font.
                richTextBox.Selection.Select(p.ContentStart, p.ContentStart);
                richTextBox.Selection.X3Insert(new Run() { Text = "  " });
                richTextBox.Selection.Select(p.ContentStart, p.ContentStart);
                richTextBox.Selection.X3Insert(
                    new Run()
                    {
                        FontFamily = new FontFamily(x3LanguageProvider.GetFontFamilyStringWithFallbacks(_bulletTypeToFontAndChar[bulletType].Item1)),
                        Text = string.Empty + _bulletTypeToFontAndChar[bulletType].Item2
                    });
            }
        }

        /// <summary>
        /// Removes existing bulleting or numbering.
        /// All paragraphs selected are evaluated and will be added or removed depending on the state.
        /// </summary>
        /// <param name="richTextBox">RichTextBox for which this is being done</param>
        /// <param name="paragraphsSelected">Paragraphs selected</param>
        /// <param name="allParagraphsHadBullets">False if any paragraphs selected did not have bullets</param>
        /// <param name="allParagraphsHadNumbers">False if any paragraphs selected did not have numbers</param>
        private static void RemoveBulletingOrNumbering(
            RichTextBox richTextBox, 
            List<Paragraph> paragraphsSelected, 
            out bool allParagraphsHadBullets, 
            out bool allParagraphsHadNumbers)
        {
            var numberCount = 0;
            var bulletCount = 0;

            //// Remove existing bullets or numbering
            foreach (Paragraph eachParagraph in paragraphsSelected)
            {
                {
                    //// First evlauate possible index 3, which must have whitespace at index 2 to be a bullet or at least 3 numeric characters
                    TextPointer mightBeBulletEvaluationSelectionLastPosition = eachParagraph.ContentStart.WalkNInsertionPoints(3);
                    // Four insertion points cover a one-digit number, the separator and two
                    // spaces, as in "1.  ".
                    TextPointer mightBeNumberEvaluationSelectionLastPosition = eachParagraph.ContentStart.WalkNInsertionPoints(4);
                    // Paragraphs too short to hold a prefix are skipped and count as having
                    // neither marker.
                    if (mightBeBulletEvaluationSelectionLastPosition != null &&
                        mightBeBulletEvaluationSelectionLastPosition.CompareTo(eachParagraph.ElementEnd) < 0)
                    {
                        //// First evaluate for a bullet, since we've got to check and make sure index 2 is whitespace to not get false guesses of numeric strings like "debug.MyString"
                        richTextBox.Selection.Select(eachParagraph.ContentStart, mightBeBulletEvaluationSelectionLastPosition);
                        // Replacing the selection with an empty Run deletes the matched prefix.
                        if (IsBullet(richTextBox.Selection.Text))
                        {
                            //// Bullet is next to remove
                            richTextBox.Selection.X3Insert(new Run());
                            bulletCount++;
                        }
                        else
                        {
                            TextPointer numberEnd = mightBeNumberEvaluationSelectionLastPosition;
                            var digitCount = 1;
                            while (numberEnd != null && numberEnd.CompareTo(eachParagraph.ElementEnd) < 0)
                            {
                                richTextBox.Selection.Select(eachParagraph.ContentStart, numberEnd);
                                if (IsNumber(richTextBox.Selection.Text))
                                {
                                    //// Number is next to remove
                                    richTextBox.Selection.X3Insert(new Run());
                                    numberCount++;
                                    break;
                                }

                                if (!Regex.IsMatch(richTextBox.Selection.Text, "^[0-9]{" + digitCount + "}"))
                                {
                                    break;
                                }

                                digitCount++;
                                numberEnd = numberEnd.GetNextInsertionPosition(LogicalDirection.Forward);
                            }
                        }
                    }
                }
            }

            // Each paragraph adds to at most one counter, so any paragraph without a marker makes
            // both flags false.
            allParagraphsHadBullets = bulletCount == paragraphsSelected.Count;
            allParagraphsHadNumbers = numberCount == paragraphsSelected.Count;
        }

        /// <summary>
        /// Walks N text editing points (these are not chars, so need to walk N text pionter text editor points, not N characters)
        /// </summary>
        /// <param name="textPointer">Text pointer to walk</param>
        /// <param name="n">Number of text editor points to walk (which is not the same as N characters), must be greater than 0</param>
        /// <returns>TextPointer when found, or null when text pointer does not go N characters or N points in the text editor</returns>
        private static TextPointer WalkNInsertionPoints(this TextPointer textPointer, int n)
        {
            // The assert only logs. For n of 0 the loop does not run and the start position is
            // returned.
            X3Log.DebugLog.Assert(n > 0, "Warning: WalkNInsertionPoints, n < 1");

            var walkTextPointer = textPointer;
            // Steps to a valid caret position first, so the count starts from an insertion point.
            if (!walkTextPointer.IsAtInsertionPosition)
            {
                walkTextPointer = walkTextPointer.GetNextInsertionPosition(LogicalDirection.Forward);
            }

            for (int i = 0; i < n; i++)
            {
                // Returns null as soon as the walk runs off the end. If the last step itself
                // returns null, the result is null as well.
                if (walkTextPointer != null)
                {
                    walkTextPointer = walkTextPointer.GetNextInsertionPosition(LogicalDirection.Forward);
                }
                else
                {
                    return null;
                }
            }

            return walkTextPointer;
        }
    }
}
