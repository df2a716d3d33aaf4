// Stand-in for Yahoo.Yui.Compressor's CssCompressor, handing the work on to NUglify.
using NUglify;
using NUglify.Css;

namespace Yahoo.Yui.Compressor
{
    public class CssCompressor : Compressor
    {
        public bool RemoveComments { get; set; } = true;

        protected override UglifyResult Minify(string source)
        {
            CssSettings settings = new CssSettings();
            settings.CommentMode = RemoveComments ? CssComment.None : CssComment.All;
            return Uglify.Css(source, settings);
        }
    }
}
