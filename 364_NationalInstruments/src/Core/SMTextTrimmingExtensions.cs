using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides support for converting SMTextTrimming enums to TextTrimming enums.
    /// </summary>
    [StableApi]
    public static class SMTextTrimmingExtensions
    {
        public static readonly string Ellipsis = "…";

        /// <summary>
        /// Convert an item of type SMTextTrimming to type TextTrimming
        /// </summary>
        /// <param name="textTrimming">The SMTextTrimming item to convert to a TextTrimming item</param>
        public static TextTrimming ConvertToTextTrimming(this SMTextTrimming textTrimming)
        {
            // The cast relies on None, CharacterEllipsis and WordEllipsis having the same numeric
            // values in both enums.
            return textTrimming.IsCustomTrimmingMethod() ? TextTrimming.None : (TextTrimming)textTrimming;
        }

        /// <summary>
        /// Every mode other than None, CharacterEllipsis and WordEllipsis must be trimmed by
        /// TrimText, because WPF cannot render it.
        /// </summary>
        public static bool IsCustomTrimmingMethod(this SMTextTrimming textTrimming)
        {
            return textTrimming != SMTextTrimming.None &&
                textTrimming != SMTextTrimming.CharacterEllipsis &&
                textTrimming != SMTextTrimming.WordEllipsis;
        }

        /// <summary>
        /// Trims a string using a custom trimming method
        /// </summary>
        /// <param name="textTrimming">The trimming method to use in this function call</param>
        /// <param name="availableSize">The size of the theoretical container to carry the given text</param>
        /// <param name="text">The string to trim</param>
        /// <param name="isTextOversize">A function that provides the trimming strategy with a function delegate to determine if a given string will properly fit within the available size</param>
        /// <param name="pathParser">Custom path parser to ensure the path trimming strategy works from the correct OS directory (optional)</param>
        public static string TrimText(this SMTextTrimming textTrimming, Size availableSize, string text, Func<string, Size, bool> isTextOversize, IPathParser pathParser = null)
        {
            // isTextOversize is the only measure of fit; every strategy keeps calling it until the
            // candidate string fits.
            switch (textTrimming)
            {
                case SMTextTrimming.PathEllipsis:
                    // Only path trimming needs a parser, so the other modes accept null here.
                    if(pathParser == null)
                    {
                        throw new ArgumentNullException(nameof(pathParser));
                    }
                    return ConvertPathToTrimmedPath(availableSize, text, pathParser, isTextOversize);
                case SMTextTrimming.CenterIdentifierEllipsis:
                    return TrimStringFromCenterIdentifiers(availableSize, text, isTextOversize);
                case SMTextTrimming.HideBeginningIdentifiersThenCenterCharacterEllipsis:
                    return HideBeginningIdentifiersThenApplyCenterCharacterEllipsis(availableSize, text, isTextOversize);
                case SMTextTrimming.CenterEllipsis:
                    return TrimMiddleOfTextWithEllipsis(availableSize, text, isTextOversize);
                default:
                    return text;
            }
        }
        
        /// <summary>
        /// Converts a path string into a path in an easier to read format by trimming the path
        /// </summary>
        /// <param name="availableSize">The size of the theoretical container to carry the given path</param>
        /// <param name="text">the path to trim</param>
        /// <param name="pathParser">Custom path parser to ensure the path trimming strategy works from the correct OS</param>
        /// <param name="isTextOversize">A function that provides the trimming strategy with a function delegate to determine if a given string will properly fit within the available size</param>
        private static string ConvertPathToTrimmedPath(Size availableSize, string text, IPathParser pathParser, Func<string, Size, bool> isTextOversize)
        {
            var availableSizeArea = availableSize.Width * availableSize.Height;
            // A zero width or height means nothing can be shown, so an empty string is returned
            // without calling the measure.
            if (availableSizeArea.Equals(0d)) return string.Empty;//no room to display anything

            if (!isTextOversize(text, availableSize)) return text;

            //displayed text is too wide so let's trim it
            var fileName = pathParser.GetFileName(text);
            var pathRoot = pathParser.GetPathRoot(text);
            var directoryName = pathParser.GetDirectoryName(text);

            if (string.IsNullOrEmpty(directoryName))
            {
                // A bare file name with no directory falls back to the name alone, or to a lone
                // ellipsis if even that does not fit.
                return !isTextOversize(fileName, availableSize) ? fileName : Ellipsis;
            }

            string mainPath;
            if (!Equals(directoryName, pathRoot))
            {
                // Removing the root means "C:\a\b" with root "C:\" leaves "a\b", and the root is
                // later shown before the ellipsis.
                mainPath = pathRoot != null ? directoryName.Substring(pathRoot.Length) : directoryName;//end up with the main path much like what we call the friendly name path

                //We have the main path, break it up into subList of directory names
                // now have path "folderA/Folder/Folder/"
                var path = mainPath.Split(pathParser.DirectorySeparatorChar);
                mainPath = pathParser.DirectorySeparatorChar + mainPath + pathParser.DirectorySeparatorChar + fileName;//path is folder/folder/foldern/test.txt

                // Leading folders are dropped one at a time, so the first result that fits keeps
                // as many trailing folders as possible.
                foreach (var subPath in path.Where(s => !s.Equals(" ")))
                {
                    //first attempt to show the path, and all folders, but possibly not drive.
                    mainPath = mainPath.Substring(subPath.Length + 1);
                    if(!isTextOversize(pathRoot+Ellipsis+mainPath, availableSize))
                    {
                        return pathRoot + Ellipsis + mainPath;
                    }
                }
            }
            else
            {
                mainPath = pathParser.DirectorySeparatorChar + fileName;
            }


            // From here the fallbacks shrink step by step: root with file, then file alone, then
            // ellipsis, separator, ellipsis, then just the ellipsis.
            if (!isTextOversize(pathRoot + Ellipsis + mainPath, availableSize))
            {
                return pathRoot + Ellipsis + mainPath;
            }
            if (!isTextOversize(Ellipsis + mainPath, availableSize))
            {
                return Ellipsis + mainPath;
            }
            if (!isTextOversize(Ellipsis + pathParser.DirectorySeparatorChar + Ellipsis, availableSize))
            {
                return Ellipsis + pathParser.DirectorySeparatorChar + Ellipsis;
            }
            return Ellipsis;
        }

        /// <summary>
        /// Given a string separated by identifiers, cuts text from the center
        /// and continuously increases the amount of text to remove from the
        /// center until the string is small enough for the given element.
        /// </summary>
        /// <param name="availableSize">The size of the theoretical container to carry the given text</param>
        /// <param name="text">the string to trim</param> 
        /// <param name="isTextOversize">A function that provides the trimming strategy with a function delegate to determine if a given string will properly fit within the available size</param>
        private static string TrimStringFromCenterIdentifiers(Size availableSize, string text, Func<string, Size, bool> isTextOversize)
        {
            // Only text that does not fit is parsed into identifiers; text that fits is returned
            // untouched.
            if (!isTextOversize(text, availableSize)) return text; // Nothing to change

            var nameIdentifierDictionary = new DelimiterSeparatedName(text);

            // A name with no known delimiter is trimmed in the middle by characters instead.
            if (nameIdentifierDictionary.NumberOfIdentifiers() == 1)
            {
                return TrimMiddleOfTextWithEllipsis(
                    availableSize,
                    nameIdentifierDictionary.Identifiers.Single(),
                    string.Empty,
                    isTextOversize);
            }

            var removeFromRightIndexFirst = false;
            var goBackAStep = false;

            // goBackAStep forces one more pass after removing an identifier made the text fit, so
            // the neighbouring identifiers can regain characters.
            while ((isTextOversize(nameIdentifierDictionary.ToUserVisibleString(), availableSize)) | goBackAStep) 
            {
                goBackAStep = false;
                // find index to remove from depending on how many identifiers and which one to remove the ellipsis from next
                int identifierIndexToRemoveEllipsis =
                    (nameIdentifierDictionary.NumberOfIdentifiers() % 2 == 0) & removeFromRightIndexFirst
                    ? (int)Math.Floor(nameIdentifierDictionary.NumberOfIdentifiers() / 2.0)
                    : (nameIdentifierDictionary.NumberOfIdentifiers() - 1) / 2;

                // Check to see if we have both identifiers left we can then try "…"
                if (TrimLastTwoIdentifiers(availableSize, isTextOversize, nameIdentifierDictionary, out var allTrimmedText))
                {
                    return allTrimmedText;
                }
                // The middle identifier loses one character per pass, with its ellipsis moved to
                // the left or the right end.
                TrimIdentifierEllipsisLeftOrRight(nameIdentifierDictionary, identifierIndexToRemoveEllipsis, removeFromRightIndexFirst);
                if (!isTextOversize(nameIdentifierDictionary.ToUserVisibleString(), availableSize))
                {
                    return nameIdentifierDictionary.ToUserVisibleString();
                }

                var elementAtIndexToRemove = nameIdentifierDictionary.Identifiers.ElementAt(identifierIndexToRemoveEllipsis);
                // Once the middle identifier has shrunk to just the ellipsis, it is removed so the
                // next identifier becomes the trimming target.
                if (elementAtIndexToRemove.Equals(Ellipsis))
                {
                    nameIdentifierDictionary.RemoveIdentifier(identifierIndexToRemoveEllipsis);
                    // Check to see if this is the one that pushes it over the limit
                    // if it does we will go check both sides of it.
                    if (!isTextOversize(nameIdentifierDictionary.ToUserVisibleString(), availableSize))
                    {
                        goBackAStep = true;
                    }
                    // After removing the center identifier switch sides to minimize the
                    // effect on the center of the string
                    if (nameIdentifierDictionary.NumberOfIdentifiers() == 2)
                    {
                        removeFromRightIndexFirst = false;
                    }
                    else
                    {
                        removeFromRightIndexFirst = !removeFromRightIndexFirst;
                    }
                }
            }
            return nameIdentifierDictionary.ToUserVisibleString();
        }

        /// <summary>
        /// Applies only when two or fewer identifiers remain and an ellipsis is present; it then
        /// trims the right part from its front.
        /// </summary>
        private static bool TrimLastTwoIdentifiers(Size availableSize, Func<string, Size, bool> isTextOversize, DelimiterSeparatedName parsedText, out string userVisibleString)
        {
            userVisibleString = parsedText.ToUserVisibleString();
            if (parsedText.NumberOfIdentifiers() <= 2 && userVisibleString.Contains(Ellipsis))
            {
                var allTrimmedText = userVisibleString.Split(Ellipsis.ToCharArray());
                var left = allTrimmedText[0];
                var right = allTrimmedText[1];
                // Only takes effect when the left part is one character; otherwise false is
                // returned and normal trimming continues.
                if (left.Length == 1)
                {
                    while (isTextOversize(userVisibleString, availableSize) && right.Length > 1)
                    {
                        // Pop off the front if isn't enough room
                        right = right.Substring(1);
                        userVisibleString = left + Ellipsis + right;
                    }
                    return true;
                }
            }

            return false;
        }
        private static void TrimIdentifierEllipsisLeftOrRight(DelimiterSeparatedName parsedText, int indexToTrim, bool trimLeft)
        {
            if (trimLeft)
            {
                TrimIdentifierEllipsisLeft(parsedText, indexToTrim);
            }
            else
            {
                TrimIdentifierEllipsisRight(parsedText, indexToTrim);
            }
        }

        private static void TrimIdentifierEllipsisLeft(DelimiterSeparatedName parsedText, int indexToTrim)
        {
            var identifier = parsedText.Identifiers.ElementAt(indexToTrim);
            identifier = identifier.Replace(Ellipsis, string.Empty);
            // The ellipsis is stripped first so repeated trimming never stacks ellipses; one
            // character then comes off the front.
            parsedText.ReplaceIdentifier(string.Concat(Ellipsis, identifier.GetSubstringOrSpan(1).ToString()), indexToTrim);
        }

        private static void TrimIdentifierEllipsisRight(DelimiterSeparatedName parsedText, int indexToTrim)
        {
            var identifier = parsedText.Identifiers.ElementAt(indexToTrim);
            identifier = identifier.Replace(Ellipsis, string.Empty);
            // An identifier left empty after stripping the ellipsis makes Remove throw, because
            // its length minus one is -1.
            parsedText.ReplaceIdentifier(identifier.Remove(identifier.Length - 1) + Ellipsis, indexToTrim);
        }

        /// <summary>
        /// Hides everything except the final identifier then if that doesn't work removes the ellipsis from the end of the identifier
        /// </summary>
        /// <param name="availableSize">The size of the theoretical container to carry the given text</param>
        /// <param name="text">the string to trim</param>
        /// <param name="isTextOversize">A function that provides the trimming strategy with a function delegate to determine if a given string will properly fit within the available size</param>
        /// <returns>String with None trimming if staring size is too small, otherwise HideBeginningIdentifiers</returns>
        private static string HideBeginningIdentifiersThenApplyCenterCharacterEllipsis(Size availableSize, string text, Func<string, Size, bool> isTextOversize)
        {
            if (string.IsNullOrEmpty(text))
            {
                //if text is empty however it doesn't matter since it can't get smaller.
                return text;
            }
            var nameIdentifierDictionary = new DelimiterSeparatedName(text);
            var lastIdentifier = nameIdentifierDictionary.Identifiers.LastOrDefault();
            // Earlier identifiers are always hidden; only the last one is shown, and it is trimmed
            // in the middle if it is still too wide.
            if (isTextOversize(lastIdentifier, availableSize))
            {
                // The last value is too big so use trim center methodology with no added extension.
                return TrimMiddleOfTextWithEllipsis(availableSize, lastIdentifier, string.Empty, isTextOversize);
            }
            return lastIdentifier;
            
        }
        /// <summary>
        /// Trims the inputed text from the center until it is no longer oversized.
        /// 
        /// The original ellipsis is designed to present something that looks like [first][...][last], which isn't
        /// bad but it can remove too much information (at times it will make estimations and it likes to remove
        /// a lot more than the set threshold).  The new algorithm will search between the gaps of removal in a
        /// binary fashion to find the right answer.
        /// </summary>
        public static string TrimMiddleOfTextWithEllipsis(Size availableSize, string text, Func<string, Size, bool> isTextOversize)
        {

            return TrimMiddleOfTextWithEllipsis(availableSize, text, null, isTextOversize);
        }
        /// <summary>
        /// Trims the center of passed string aggressively until the fit has available size taking into account the passed PersistentSuffix
        /// This works to find the minimum number of character positions to hide so the result is the largest possible string that fits the passed available size
        /// </summary>
        public static string TrimMiddleOfTextWithEllipsis(Size availableSize, string text, string persistentSuffix, Func<string, Size, bool> isTextOversize)
        {
            // Text shorter than two characters is never trimmed, even when it is oversize.
            if (text.Length < 2 || !isTextOversize(text + persistentSuffix, availableSize))
            {
                return text + persistentSuffix;
            }
            // The suffix is measured together with the text but is never trimmed itself.
            var numberCharsToRemove = GetNumberCharsToRemove(text, availableSize, persistentSuffix, isTextOversize);

            return ReplaceMiddleOfTextWithEllipsis(text, numberCharsToRemove) + persistentSuffix;

        }

        private static int GetNumberCharsToRemove(string originalText, Size availableSize, string persistentExtension, Func<string, Size, bool> isTextOversize)
        {
            var numberThatFits = -1;

            // The binary search starts by removing half the text, at least two characters; for
            // example, 11 characters start by removing 5.
            var numberToTry = Math.Max(2, (int)Math.Floor(originalText.Length / 2.0));

            // The loop ends when the next guess equals the largest count found to fit, which is
            // the smallest removal that fits.
            while (numberThatFits != numberToTry)
            {
                var fits = !isTextOversize(ReplaceMiddleOfTextWithEllipsis(originalText, numberToTry) + persistentExtension, availableSize);
                if (fits)
                {
                    numberThatFits = numberToTry;
                }

                // the smallest number of chars we can remove is 2 since we can't end up with just [First]...[Last] text.
                numberToTry = GetNextNumberCharsToRemoveToTry(originalText, numberThatFits, numberToTry, fits);
            }

            // If no count fitted, all but two characters are removed instead of searching further.
            if(numberThatFits <= 0 || numberThatFits >= originalText.Length)
            {
                // in case the passed values result in no number of characters whatsoever to fit, just fallback to something that is nearly ellipsis to save performance
                numberThatFits = originalText.Length - 2;
            }

            return numberThatFits;
        }

        private static int GetNextNumberCharsToRemoveToTry(string originalText, int numberThatFits,
                                                           int previousAttempt, bool previousFit)
        {
            int newAttempt;
            if (previousFit)
            {
                //we will need to try removing fewer characters, reducing on a half attempt
                newAttempt = (int)Math.Ceiling(previousAttempt / 2.0);
            }
            else
            {
                var attemptToFit = 0;
                if(numberThatFits <= 0)
                {
                    // since we never had a number that fits, let's use the biggest number as a starting point to make the string incrementally smaller
                    attemptToFit = originalText.Length - previousAttempt;
                }
                else
                {
                    attemptToFit = numberThatFits - previousAttempt;
                }

                // After a miss, the guess moves halfway toward the known fit or the full length;
                // for example, 3 failing with 6 fitting leads to 5.
                newAttempt = (int)(previousAttempt + Math.Ceiling(attemptToFit / 2.0));

                // Removing the whole text is never tried; the most that is ever removed is one
                // less than the length.
                if (newAttempt == originalText.Length)
                {
                    // the last attempt to fit fully ellipsis.  This string is base case overflow so need to set to the max allowable to hide.
                    newAttempt = originalText.Length - 1;
                }
            }

            // When the step collapses to no change, the best known fit ends the loop, or -1 ends
            // it when nothing fitted.
            if (newAttempt == previousAttempt)
            {
                //the two numbers should not be equal, if so, numberThatFits should be used.
                newAttempt = numberThatFits;
            }

            return newAttempt;
        }


        private static string ReplaceMiddleOfTextWithEllipsis(string text, int charsToRemove)
        {
            var textMidPoint = GetUpdatedTextMidPoint(text, charsToRemove);
            // The ellipsis takes the removed span's place, so 10 characters minus 4 plus the
            // ellipsis gives 7 characters.
            return text.Remove(textMidPoint, charsToRemove).Insert(textMidPoint, Ellipsis);
        }

        /// <summary>
        /// Because we are removing "..." we will slightly shift the mid point which needs to be compensated for.
        /// </summary>
        private static int GetUpdatedTextMidPoint(string originalText, int numberCharsToRemove)
        {
            // Get the mid point and the size to the right of that mid point
            var mid = (int)Math.Ceiling(originalText.Length / 2.0);
            // Splitting the removal around the ceiling midpoint centres the gap; for length 10
            // removing 4, removal starts at index 3.
            var halfRemove = (int)Math.Ceiling(numberCharsToRemove / 2.0);
            return mid - halfRemove;
        }
    }
}
