/*
 * Describes one emoticon picture: the bitmap file name loaded from the application's Resources
 * folder, and the pixel width and height it is decoded and shown at.
 */
namespace DragonChat
{
    public struct Emoticon
    {
        private string _image;
        private int _height;
        private int _width;

        public Emoticon(string image, int width, int height)
        {
            _image = image;
            _height = height;
            _width = width;
        }

        public string Image
        {
            get { return _image; }
        }

        public int Height
        {
            get { return _height; }
        }

        public int Width
        {
            get { return _width; } 
        }
    }
}
