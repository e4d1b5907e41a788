using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// The difference decoration of the compare view for one root element type: groups and objects, objects
    /// only, or none; the next-option command steps through them (group decoration only on diagram types).
    /// </summary>
    public class DecorationOptionsViewModel : ViewModelBase
    {
        private readonly bool _isDiagramType;
        private DecorationOption _decorationOption;

        /// <summary>
        /// Initializes a new instance of the <see cref="DecorationOptionsViewModel"/> class.
        /// </summary>
        /// <param name="compareDocument">The compare document decorated.</param>
        /// <param name="isDiagramType">Whether the root element type is a diagram type.</param>
        public DecorationOptionsViewModel(CompareDocument compareDocument, bool isDiagramType)
        {
            CompareDocument = compareDocument;
            _isDiagramType = isDiagramType;
            _decorationOption = isDiagramType ? DecorationOption.DisplayGroupAndObject : DecorationOption.DisplayObject;
            NextOptionCommand = new RelayCommand(parameter => DecorationOption = NextOption(DecorationOption));
        }

        /// <summary>The compare document decorated.</summary>
        public CompareDocument CompareDocument { get; }

        /// <summary>The decoration shown.</summary>
        public DecorationOption DecorationOption
        {
            get { return _decorationOption; }
            set
            {
                if (_decorationOption != value)
                {
                    _decorationOption = value;
                    NotifyPropertyChanged(nameof(DecorationOption));
                }
            }
        }

        /// <summary>Steps to the next decoration.</summary>
        public ICommand NextOptionCommand { get; }

        private DecorationOption NextOption(DecorationOption option)
        {
            switch (option)
            {
                case DecorationOption.DisplayGroupAndObject:
                    return DecorationOption.DisplayObject;
                case DecorationOption.DisplayObject:
                    return DecorationOption.NoDecoration;
                default:
                    return _isDiagramType ? DecorationOption.DisplayGroupAndObject : DecorationOption.DisplayObject;
            }
        }
    }
}
