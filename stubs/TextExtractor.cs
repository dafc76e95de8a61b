// Stand-in for the Code7248 word_reader library, which no package registry here serves: only the members ObsaTra calls.
// Word 2007+ documents (.docx, .docm) are read with DocumentFormat.OpenXml; legacy binary .doc files are refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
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
        /// Returns the text of the document body, one line per paragraph (tabs and line breaks
        /// inside a paragraph are kept). Throws NotSupportedException for a legacy binary .doc.
        /// </summary>
        public string ExtractText()
        {
            CheckFormat();

            using (var document = WordprocessingDocument.Open(path, false))
            {
                var body = document.MainDocumentPart?.Document?.Body;
                if (body == null)
                {
                    return string.Empty;
                }

                var lines = new List<string>();
                foreach (var paragraph in body.Descendants<Paragraph>())
                {
                    lines.Add(ParagraphText(paragraph));
                }
                return string.Join(Environment.NewLine, lines);
            }
        }

        private static string ParagraphText(Paragraph paragraph)
        {
            var text = new StringBuilder();
            foreach (var element in paragraph.Descendants())
            {
                if (element is Text)
                {
                    text.Append(element.InnerText);
                }
                else if (element is TabChar)
                {
                    text.Append('\t');
                }
                else if (element is Break || element is CarriageReturn)
                {
                    text.Append(Environment.NewLine);
                }
            }
            return text.ToString();
        }

        // A Word 2007+ document is a zip package (starts with "PK"); a legacy .doc is an OLE
        // compound file (starts with D0 CF 11 E0), which no package served here reads simply.
        private void CheckFormat()
        {
            var head = new byte[4];
            int read;
            using (var stream = File.OpenRead(path))
            {
                read = stream.Read(head, 0, head.Length);
            }

            if (read == 4 && head[0] == 0xD0 && head[1] == 0xCF && head[2] == 0x11 && head[3] == 0xE0)
            {
                throw new NotSupportedException(
                    "Legacy binary Word documents (.doc) cannot be read: save \"" + path + "\" as .docx and try again.");
            }
            if (read < 2 || head[0] != (byte)'P' || head[1] != (byte)'K')
            {
                throw new NotSupportedException("\"" + path + "\" is not a Word 2007+ document (.docx or .docm).");
            }
        }
    }
}
