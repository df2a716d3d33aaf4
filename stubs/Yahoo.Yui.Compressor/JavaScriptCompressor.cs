// Stand-in for Yahoo.Yui.Compressor's JavaScriptCompressor, handing the work on to NUglify.
using System.Globalization;
using System.Text;
using System.Threading;
using NUglify;
using NUglify.JavaScript;

namespace Yahoo.Yui.Compressor
{
    public class JavaScriptCompressor : Compressor
    {
        /// <summary>
        /// Minify never reads Encoding, while the library's compressor runs the source through it
        /// before parsing.
        /// </summary>
        public Encoding Encoding { get; set; }

        public bool DisableOptimizations { get; set; }

        public CultureInfo ThreadCulture { get; set; }

        public bool IgnoreEval { get; set; }

        protected override UglifyResult Minify(string source)
        {
            CodeSettings settings = new CodeSettings();
            settings.EvalTreatment = IgnoreEval ? EvalTreatment.Ignore : EvalTreatment.MakeImmediateSafe;
            settings.CollapseToLiteral = !DisableOptimizations;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = ThreadCulture ?? culture;
                return Uglify.Js(source, settings);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
