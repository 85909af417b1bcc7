// Stand-in for ZipConstants.DefaultCodePage of older SharpZipLib, which the zip helpers set and
// the served SharpZipLib 1.4.2 no longer has: the setting is handed on to ZipStrings.CodePage.
// That one refuses code page 1 (the OEM one), so 1 gives the default (0) there.
using ICSharpCode.SharpZipLib.Zip;

internal static class ZipConstantsExtensions
{
    extension(ZipConstants)
    {
        public static int DefaultCodePage
        {
            set { ZipStrings.CodePage = value == 1 ? 0 : value; }
        }
    }
}
