namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: the count of the project's file loads under way (133's conversion waits for it to fall to 0 before it saves).
    public partial class Project
    {
        private int _loadsPendingCount;

        /// <summary>
        /// Gets the number of loads of the project's files that have started and not finished; <see cref="Element.PropertyChanged"/>
        /// tells each change.
        /// </summary>
        public int LoadsPendingCount => _loadsPendingCount;

        /// <summary>Counts a load of one of the project's files as started (+1) or finished (-1).</summary>
        /// <param name="change">The change of the count.</param>
        internal void ChangeLoadsPendingCount(int change)
        {
            _loadsPendingCount += change;
            RaisePropertyChanged(nameof(LoadsPendingCount));
        }
    }
}
