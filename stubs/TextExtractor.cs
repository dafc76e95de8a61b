// Stand-in for the Code7248 word_reader library, which no package registry here serves: only the members ObsaTra calls.
// Word 2007+ documents (.docx, .docm) are read with DocumentFormat.OpenXml; legacy binary .doc files are refused.
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Code7248.word_reader
{
    public class TextExtractor
    {
        private readonly string path;

        public TextExtractor(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Returns the text of the document body, one line per paragraph. Throws
        /// NotSupportedException for a legacy binary .doc, which no package served here reads.
        /// </summary>
        public string ExtractText()
        {
            if (Path.GetExtension(path).Equals(".doc", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Legacy Word documents (.doc) cannot be read: save \"" + path + "\" as .docx.");
            }
            using (var document = WordprocessingDocument.Open(path, false))
            {
                return string.Join(Environment.NewLine, document.MainDocumentPart.Document.Body.Descendants<Paragraph>().Select(p => p.InnerText));
            }
        }
    }
}
