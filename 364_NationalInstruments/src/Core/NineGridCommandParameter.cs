namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents a command parameter for a nine grid control.
    /// </summary>
    public class NineGridCommandParameter : ValueCommandParameter, INineGridCommandParameter
    {
        /// <summary>
        /// Constructs an <see cref="NineGridCommandParameter"/>.
        /// </summary>
        public NineGridCommandParameter()
        {
        }

        /// <summary>
        /// Constructs an <see cref="NineGridCommandParameter"/>.
        /// </summary>
        /// <param name="baseCommand">The base command to initialize the command parameter object from.</param>
        public NineGridCommandParameter(ICommandEx baseCommand)
            : base(baseCommand)
        {
        }

        /// <summary>
        /// Gets or sets the data for the nine grid control.
        /// </summary>
        public RenderDataCollection Data
        {
            // Data is a typed view of Value, not separate storage.
            get
            {
                // A Value that is not a RenderDataCollection reads as null.
                return Value as RenderDataCollection;
            }

            set
            {
                Value = value;
            }
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // When setting the value - also update the render data.
            if (propertyName == nameof(Value))
            {
                // Keeps bindings on Data in step whenever Value changes.
                OnPropertyChanged(nameof(Data));
            }
        }

        /// <summary>
        /// Initializes the command parameter from an existing command parameter.
        /// </summary>
        /// <param name="commandParameter">The command parameter to initialize this command parameter from.</param>
        protected override void Initialize(ICommandParameter commandParameter)
        {
            base.Initialize(commandParameter);

            if (commandParameter is INineGridCommandParameter mcCommand)
            {
                Data = mcCommand.Data;
            }
        }

        /// <inheritdoc />
        public override void Reset()
        {
            base.Reset();
            Data = null;
        }

        /// <summary>
        /// Gets the nine grid data of a command parameter if it is an <see cref="NineGridCommandParameter"/>.
        /// </summary>
        public static RenderDataCollection GetData(ICommandParameter parameter)
        {
            // Only the concrete class is matched; other INineGridCommandParameter implementations
            // yield null.
            if (parameter is NineGridCommandParameter typed)
            {
                return typed.Data;
            }

            return null;
        }

        /// <summary>
        /// Sets the nine grid data of a command parameter if it is an <see cref="NineGridCommandParameter"/>.
        /// </summary>
        public static void SetData(ICommandParameter parameter, RenderDataCollection data)
        {
            // Parameters of any other type are ignored silently.
            if (parameter is NineGridCommandParameter typed)
            {
                typed.Data = data;
            }
        }
    }
}
