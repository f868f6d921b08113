/*
 * Holds one entry of the style stack in BuzzenDisplay.Append: font family, text colour, and the
 * bold and italic flags, set once at construction and only readable afterwards.
 */
using System.Windows.Media;

namespace DragonChat
{
    public struct StyleTag
    {
        private bool _bold;
        private bool _italic;
        private SolidColorBrush _forecolor;
        private FontFamily _fontfamily;

        public StyleTag(FontFamily fontfamily, SolidColorBrush forecolor, bool bold, bool italic)
        {
            _fontfamily = fontfamily;
            _forecolor = forecolor;
            _bold = bold;
            _italic = italic;
        }

        public bool IsItalic
        {
            get { return this._italic; }
        }

        public bool IsBold
        {
            get { return this._bold; }
        }

        public SolidColorBrush ForeColor
        {
            get { return this._forecolor; }
        }

        public FontFamily FontFamily
        {
            get { return this._fontfamily; }
        }
    }
}
