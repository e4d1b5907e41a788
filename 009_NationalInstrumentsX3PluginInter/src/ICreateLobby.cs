/*
 * Declares one factory method, Create, that returns a System.Windows.Controls.Control.
 */
namespace NationalInstruments.X3.PluginInterfaces
{
    public interface ICreateLobby
    {
        System.Windows.Controls.Control Create();
    }
}
