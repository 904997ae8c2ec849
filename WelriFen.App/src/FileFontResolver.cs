using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace WelriFen.App
{
    /// <summary>
    /// Simple font resolver to resolve font files in a specific directory.
    /// </summary>
    public class FileFontResolver : IFontResolver
    {
        /// <summary>
        /// Must match the only family ResolveTypeface recognises.
        /// </summary>
        public string DefaultFontName => "Arial";

        /// <summary>
        /// Returns the bytes of the font face with the specified name.
        /// </summary>
        /// <param name="faceName">Name of the fave.</param>
        public byte[] GetFont(string faceName)
        {
            // faceName is the relative path chosen by ResolveTypeface, resolved against the
            // current directory. A missing file throws.
            using (var ms = new MemoryStream())
            {
                //in this implementation, the faceName equals the file name of the font file
                string fileName = faceName;

                using (var fs = File.Open(fileName, FileMode.Open, FileAccess.Read))
                {
                    fs.CopyTo(ms);

                    ms.Position = 0;

                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Resolves the name of the typeface.
        /// </summary>
        /// <param name="familyName">Name of the family.</param>
        /// <param name="isBold">if set to <c>true</c> [is bold].</param>
        /// <param name="isItalic">if set to <c>true</c> [is italic].</param>
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            // Only Arial is mapped, compared case-insensitively under the current culture.
            if (familyName.Equals("Arial", StringComparison.CurrentCultureIgnoreCase))
            {
                // Bold plus italic is tested first. Otherwise a bold-italic request would take the
                // bold-only file.
                if (isBold && isItalic)
                {
                    return new FontResolverInfo(@"Fonts/ARIALBI.ttf");
                }
                else if (isBold)
                {
                    return new FontResolverInfo(@"Fonts/ARIALBD.ttf");
                }
                else if (isItalic)
                {
                    return new FontResolverInfo(@"Fonts/ARIALI.ttf");
                }
                else
                {
                    return new FontResolverInfo(@"Fonts/ARIAL.ttf");
                }
            }
            // Any other family gets no face from this resolver.
            return null;
        }
    }
}
