// Written new: the string tables Resources.Project and Resources.TargetEnvoy that 094's envoys read
// and no part of the tree holds (no .resx or Designer file stands for them; the texts are the
// plainest ones their uses need).
namespace NationalInstruments.SourceModel.Resources
{
    /// <summary>Strings of projects.</summary>
    internal static class Project
    {
        /// <summary>The description of the filter that shows every file.</summary>
        internal static string AllFiles
        {
            get { return "All Files"; }
        }
    }

    /// <summary>Strings of targets.</summary>
    internal static class TargetEnvoy
    {
        /// <summary>The name a new target gets (its root definition's namespace has the same name).</summary>
        internal static string DefaultName
        {
            get { return "DefaultTarget"; }
        }
    }
}
