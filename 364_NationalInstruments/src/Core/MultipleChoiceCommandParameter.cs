using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents a multi-choice command parameter.
    /// </summary>
    public class MultipleChoiceCommandParameter : ValueCommandParameter, IMultipleChoiceCommandParameter
    {
        private IEnumerable<ChoiceCommandParameterChoice> _choices;
        /// <summary>
        /// Starts empty rather than null so readers can enumerate Chosen without a null check.
        /// </summary>
        private IEnumerable<object> _chosen = Enumerable.Empty<object>();
        private ObservableCollectionChangedListener _currentListener;

        /// <summary>
        /// Constructs a <see cref="MultipleChoiceCommandParameter"/>.
        /// </summary>
        public MultipleChoiceCommandParameter()
        {
        }

        /// <summary>
        /// Constructs a <see cref="MultipleChoiceCommandParameter"/>.
        /// </summary>
        /// <param name="baseCommand">The base command to initialize the command parameter object from.</param>
        public MultipleChoiceCommandParameter(ICommandEx baseCommand)
            : base(baseCommand)
        {
        }

        /// <summary>
        /// Gets or sets the choices available for the command parameter.
        /// </summary>
        public IEnumerable<ChoiceCommandParameterChoice> Choices
        {
            get
            {
                return _choices;
            }

            set
            {
                // The old listener is dropped first so a previously assigned collection no longer
                // raises Choices notices.
                _currentListener = null;

                if (value is INotifyPropertyChanged enumerable)
                {
                    _currentListener = new ObservableCollectionChangedListener(enumerable,
                        () => OnPropertyChanged(nameof(Choices)));
                    // A notifying collection is kept by reference so later changes reach the
                    // listener.
                    _choices = value;
                }
                else
                {
                    // A plain enumerable is copied to an array once, so a lazy query is not
                    // re-evaluated on every read.
                    _choices = value?.ToArray();
                }

                OnPropertyChanged(nameof(Choices));
            }
        }

        /// <summary>
        /// Gets or sets the selected choices for the command parameter.
        /// </summary>
        public IEnumerable<object> Chosen
        {
            get
            {
                return _chosen;
            }

            set
            {
                // Assignments while the command is executing are ignored, so a running command
                // keeps the selection it started with.
                if (!Executing)
                {
                    IEnumerable<object> valueAsCollection = value ?? Enumerable.Empty<object>();
                    // A null value compares as empty, so replacing an empty selection with null
                    // changes nothing and null stays unstored; any other difference stores the
                    // value as given, which may be null.
                    if (_chosen == null || !Enumerable.SequenceEqual(_chosen, valueAsCollection))
                    {
                        // A Chosen notice is raised here; Value changes in OnPropertyChanged also
                        // raise one.
                        _chosen = value;
                        OnPropertyChanged(nameof(Chosen));
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // When setting the value - also update the chosen.
            if (propertyName == nameof(Value))
            {
                // Recursing with Chosen is bounded because Chosen never matches the Value name.
                OnPropertyChanged(nameof(Chosen));
            }
        }

        /// <summary>
        /// Initializes the command parameter from an existing command parameter.
        /// </summary>
        /// <param name="commandParameter">The command parameter to initialize this command parameter from.</param>
        protected override void Initialize(ICommandParameter commandParameter)
        {
            base.Initialize(commandParameter);

            if (commandParameter is IMultipleChoiceCommandParameter typed)
            {
                Choices = typed.Choices;
                // Choices is copied before Chosen so the selection is applied after the available
                // choices exist.
                Chosen = typed.Chosen;
            }
        }

        /// <inheritdoc />
        public override void Reset()
        {
            base.Reset();
            Choices = null;
            Chosen = Enumerable.Empty<object>();
        }

        /// <summary>
        /// Sets a collection of all chosen choices on an instance of <see cref="MultipleChoiceCommandParameter"/>
        /// </summary>
        /// <param name="parameter">The parameter to work on.</param>
        /// <param name="selectedChoices">Collection of choices that should be marked as selected</param>
        public static void SetChosen(ICommandParameter parameter, IEnumerable<object> selectedChoices)
        {
            if (parameter is IMultipleChoiceCommandParameter typed)
            {
                typed.Chosen = selectedChoices;
            }
        }

        /// <summary>
        /// Gets a collection of all chosen choices on an instance of <see cref="MultipleChoiceCommandParameter"/>
        /// </summary>
        /// <param name="parameter">The parameter to work on.</param>
        /// <returns>Gets all chosen values of a <see cref="MultipleChoiceCommandParameter"/>.</returns>
        public static IEnumerable<object> GetChosen(ICommandParameter parameter)
        {
            if (parameter is IMultipleChoiceCommandParameter typed)
            {
                return typed.Chosen;
            }

            // Returns null, not an empty sequence, when the parameter is not a multiple-choice
            // one.
            return null;
        }
    }
}
