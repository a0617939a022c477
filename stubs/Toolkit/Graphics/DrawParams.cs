// Stand-in for the toolkit's set of drawing parameters handed to a graphics manager.
using System.Drawing;

namespace CytaVik.Toolkit.Graphics
{
    public class DrawParams
    {
        /// <summary>An en_DisplayType value.</summary>
        public int DisplayType { get; set; }
        public Color Color { get; set; }
        public Color SelectedColor { get; set; }
        public bool DrawFatLines { get; set; }
        public int ListType { get; set; }
    }
}
