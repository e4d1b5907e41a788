/*
 * Converts a classic icon's pixel grid into a next-gen icon model. Each public entry point
 * attaches a fresh IconPanelModel to its target, sized to the given size, and then calls
 * ConvertIcon. ConvertIcon copies a 30 by 30 block of pixels into a bitmap and encodes it as
 * base64 PNG. It then fills the panel with the built-in "GrayNoText" template followed by an
 * embedded image centred in the panel.
 */
using System;
using Icon = NationalInstruments.SourceModel.Icon;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    internal static class IconConverter
    {
        public static void ConvertVIIcon(VirtualInstrument vi, ICompositionHost host, Color[,] pixels, Size size)
        {
            // Any existing icon is replaced, and the new icon's Model is set to a new panel model
            // before the pixels are drawn into it.
            vi.Icon = Icon.Create(ElementCreateInfo.ForNew);
            ConvertIcon(CreateIconPanelModelForIcon(vi.Icon, size), host, pixels, size);
        }

        public static void ConvertTypeDefinitionIcon(GTypeDefinition typeDefinition, ICompositionHost host, Color[,] pixels, Size size)
        {
            typeDefinition.Icon = Icon.Create(ElementCreateInfo.ForNew);
            ConvertIcon(CreateIconPanelModelForIcon(typeDefinition.Icon, size), host, pixels, size);
        }

        public static void ConvertPaletteContentIcon(PaletteContent paletteContent, ICompositionHost host, Color[,] pixels, Size size)
        {
            paletteContent.Icon = IconPanelModel.Create(ElementCreateInfo.ForNew);
            paletteContent.Icon.Width = size.Width;
            paletteContent.Icon.Height = size.Height;
            // The cast succeeds because the Icon property was just assigned an IconPanelModel.
            ConvertIcon((IconPanelModel)paletteContent.Icon, host, pixels, size);
        }

        private static IconPanelModel CreateIconPanelModelForIcon(Icon icon, Size size)
        {
            var panelModel = IconPanelModel.Create(ElementCreateInfo.ForNew);
            panelModel.Width = size.Width;
            panelModel.Height = size.Height;

            icon.Model = panelModel;
            return panelModel;
        }

        private static void ConvertIcon(IconPanelModel model, ICompositionHost host, Color[,] pixels, Size size)
        {
            using (var b = new Bitmap(30, 30, PixelFormat.Format24bppRgb))
            {
                // The source grid is read at indices 1 through 30 in both dimensions, so it must
                // be at least 31 by 31; the first index is the x coordinate and the second the y
                // coordinate. The size argument does not affect how many pixels are copied.
                for (int j = 1; j < 31; ++j)
                {
                    for (int i = 1; i < 31; ++i)
                    {
                        b.SetPixel(i - 1, j - 1, pixels[i, j]);
                    }
                }

                string base64;
                using (var ms = new MemoryStream())
                {
                    b.Save(ms, ImageFormat.Png);
                    // After Save, the stream position equals the number of PNG bytes written; the
                    // stream is rewound so those bytes can be read back.
                    var length = (int)ms.Position;
                    var pngBytes = new byte[length];
                    ms.Seek(0, SeekOrigin.Begin);
                    ms.Read(pngBytes, 0, length);

                    base64 = Convert.ToBase64String(pngBytes);
                }

                var iconButtonTemplateOption = host.GetSharedExportedValue<IconTemplateProvider>().BuiltInTemplates.FirstOrDefault(t => t.TemplateName == "GrayNoText");
                var iconButtonTemplateModel = MergeScript.ElementsFromString(iconButtonTemplateOption.MergeScript, host).OfType<IconTemplateModel>().FirstOrDefault();
                // Logs an assertion if the template's merge script yields no IconTemplateModel.
                Log.AssertIsNotNull(3466819643, iconButtonTemplateModel, "Could not find Gray template");

                // The template is inserted at index 0, so it comes before the image added below in
                // the panel's child order.
                model.InsertChild(0, iconButtonTemplateModel);

                var image = ImageModel.Create(ElementCreateInfo.ForNew);
                image.ImageSource = new SMEmbeddedImageSource(base64);
                image.Width = 30;
                image.Height = 30;
                // Centres the 30 by 30 image in the panel; for example, a 32 by 32 panel gives
                // Left = (32 - 30) / 2 = 1.
                image.Left = ((float)size.Width - image.Width) / 2;
                image.Top = ((float)size.Height - image.Height) / 2;

                model.AddChild(image);
            }
        }
    }
}
