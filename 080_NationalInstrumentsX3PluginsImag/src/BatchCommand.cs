/*
 * Groups several editor commands into one step that runs them in the given order and undoes them
 * in reverse.
 */
using System.Linq;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class BatchCommand : IEditorCommand
    {
        private readonly IEditorCommand[] commands;

        public BatchCommand(params IEditorCommand[] commands)
        {
            this.commands = commands;
        }

        public void Execute(IEditorModel model)
        {
            foreach (var command in commands)
            {
                command.Execute(model);
            }
        }

        public void Revert(IEditorModel model)
        {
            // Going last-first lets each command restore the state it saw just before it executed.
            foreach (var command in commands.Reverse())
            {
                command.Revert(model);
            }
        }
    }
}
