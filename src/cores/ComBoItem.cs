using System.Drawing;

namespace cores
{
    /// <summary>
    /// A folder of the history in DirectoryBox, with the close image drawn at its right.
    /// </summary>
    public class ComBoItem
    {
        public ComBoItem(string text, Image img)
        {
            Text = text;
            Img = img;
        }

        public string Text { get; set; }

        public Image Img { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
