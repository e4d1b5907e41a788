/*
 * Declares one method returning file names as a sequence of strings, the same kind of key that
 * IMediaDictionary's methods take.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "It's fine.")]
    public interface IUsesMediaDictionary
    {
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        IEnumerable<string> GetFileNameList();
    }
}
