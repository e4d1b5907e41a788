/*
 * Pairs a Can query with an On action for each of copy, cut and paste on a project item.
 */
using System.ComponentModel.Composition;

using System.Windows;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ProjectExplorer.Modeling;

namespace NationalInstruments.ProjectExplorer
{
    public interface IProjectCopyPasteSupport
    {
        bool CanCopy();
        void OnCopy();

        bool CanCut();
        void OnCut();

        bool CanPaste();
        void OnPaste();
    }
}
