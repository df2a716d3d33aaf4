using System.IO;
using System.Text;

namespace cores
{
    /// <summary>
    /// Tells a text file's encoding from its byte-order mark.
    /// </summary>
    public static class TxtFileEncoder
    {
        public static Encoding GetEncoding(string path, Encoding defaultEncoding)
        {
            byte[] bom = new byte[4];
            int count;
            using (FileStream stream = File.OpenRead(path))
            {
                count = stream.Read(bom, 0, 4);
            }
            if (count >= 3 && bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF)
            {
                return Encoding.UTF8;
            }
            if (count >= 4 && bom[0] == 0xFF && bom[1] == 0xFE && bom[2] == 0 && bom[3] == 0)
            {
                return Encoding.UTF32;
            }
            if (count >= 2 && bom[0] == 0xFF && bom[1] == 0xFE)
            {
                return Encoding.Unicode;
            }
            if (count >= 2 && bom[0] == 0xFE && bom[1] == 0xFF)
            {
                return Encoding.BigEndianUnicode;
            }
            if (count >= 4 && bom[0] == 0 && bom[1] == 0 && bom[2] == 0xFE && bom[3] == 0xFF)
            {
                return new UTF32Encoding(true, true);
            }
            return defaultEncoding;
        }
    }
}
