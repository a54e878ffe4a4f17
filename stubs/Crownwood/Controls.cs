// Stand-in for Crownwood.DotNetMagic.Controls, .Common and .Docking (commercial, not served): the
// styled button, the bitmap loader and the docking namespace that the FLR plug-in names.
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    /// <summary>A flat button showing an image.</summary>
    public class ButtonWithStyle : Button
    {
        public ButtonWithStyle()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }
    }
}

namespace Crownwood.DotNetMagic.Common
{
    public static class ResourceHelper
    {
        /// <summary>Loads the bitmap embedded as <paramref name="imageName"/> in the assembly named
        /// <paramref name="assemblyName"/>; the colour of the pixel at <paramref name="transparentPixel"/> becomes transparent.</summary>
        public static Bitmap LoadBitmap(string assemblyName, string imageName, Point transparentPixel)
        {
            Assembly assembly = Assembly.Load(assemblyName);
            using (Stream stream = assembly.GetManifestResourceStream(imageName))
            {
                if (stream == null)
                    throw new FileNotFoundException("No resource " + imageName + " in " + assemblyName);
                Bitmap bitmap = new Bitmap(stream);
                bitmap.MakeTransparent(bitmap.GetPixel(transparentPixel.X, transparentPixel.Y));
                return bitmap;
            }
        }
    }
}

namespace Crownwood.DotNetMagic.Docking
{
    /// <summary>The plug-in imports this namespace but uses none of its types; this one keeps the namespace present.</summary>
    public enum State
    {
        Floating,
        DockLeft,
        DockRight,
        DockTop,
        DockBottom
    }
}
