using System.IO;
using System.Text;

namespace cores
{
    /// <summary>
    /// Tells a text file's encoding from its byte-order mark (UTF-8, UTF-16 LE/BE, UTF-32).
    /// </summary>
    public static class TxtFileEncoder
    {
        public static Encoding GetEncoding(string path, Encoding defaultEncoding)
        {
            using (StreamReader reader = new StreamReader(path, defaultEncoding, true))
            {
                reader.Peek();
                return reader.CurrentEncoding;
            }
        }
    }
}
