/*
 * Pairs resizing a BitmapImage into a byte array with loading one.
 */
using System.Windows;
using System.Windows.Media.Imaging;

namespace NationalInstruments.X3.PluginInterfaces
{
    public interface IHaveImageLoader
    {
        byte[] ResizeImage(BitmapImage image);
        void LoadImage(BitmapImage image);
    }
}
