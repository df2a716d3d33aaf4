// Stand-in for Yahoo.Yui.Compressor (served by no registry here): the members cores calls, handing the minification on to NUglify.
using System;
using System.Linq;
using NUglify;

namespace Yahoo.Yui.Compressor
{
    public enum CompressionType
    {
        Standard
    }

    public abstract class Compressor
    {
        public CompressionType CompressionType { get; set; }

        public string Compress(string source)
        {
            UglifyResult result = Minify(source);
            // Source that does not parse throws, as the compressor it stands in for does.
            if (result.HasErrors)
            {
                throw new InvalidOperationException(string.Join("; ", result.Errors.Where(e => e.IsError)));
            }
            return result.Code;
        }

        protected abstract UglifyResult Minify(string source);
    }
}
