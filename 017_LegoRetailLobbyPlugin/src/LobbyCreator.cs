/*
 * Exports a MEF factory that builds the lobby page, passes it the editor imported by composition,
 * and returns the page as a control.
 */
using System.ComponentModel.Composition;
using NationalInstruments.X3.PluginInterfaces;
using Lego.Retail.Lobby;
using System.Windows.Controls;

namespace Lego.Retail.LobbyPlugin
{
    [Export(typeof(ICreateLobby))]
    public class LobbyCreator : ICreateLobby
    {
        [Import]
        public IX3Editor X3Editor { get; set; }

        public Control Create()
        {
            Lego.Retail.Lobby.MainPage lobby = new Lego.Retail.Lobby.MainPage();
            // Init runs before the page is returned, so callers always receive a page already
            // given the editor.
            lobby.Init(X3Editor);
            return lobby;
        }
    }
}
