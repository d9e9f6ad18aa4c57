// Stands in for the PDFsharp "XPS to PDF" add-on (assembly PdfSharp.Xps): writes the PDF file
// (catalog, page tree, standard Helvetica fonts, one Flate-compressed content stream per page).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace PdfSharp.Xps
{
    /// <summary>
    /// Minimal PDF 1.4 file writer.
    /// </summary>
    internal class PdfWriter
    {
        /// <summary>
        /// PDF points (1/72 inch) per XPS unit (1/96 inch).
        /// </summary>
        public const double PointsPerXpsUnit = 72.0 / 96.0;

        private const int FIRST_PAGE_OBJECT = 5;

        private readonly List<PageData> m_Pages = new List<PageData>();

        public void AddPage(double widthPoints, double heightPoints, string content)
        {
            m_Pages.Add(new PageData { Width = widthPoints, Height = heightPoints, Content = Encoding.ASCII.GetBytes(content) });
        }

        public void Write(Stream stream)
        {
            List<long> offsets = new List<long>();
            BinaryWriterHelper output = new BinaryWriterHelper(stream);

            output.Write("%PDF-1.4\n%\u00E2\u00E3\u00CF\u00D3\n");

            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < m_Pages.Count; i++)
            {
                kids.Append(FIRST_PAGE_OBJECT + 2 * i).Append(" 0 R ");
            }

            WriteObject(output, offsets, 1, "<< /Type /Catalog /Pages 2 0 R >>");
            WriteObject(output, offsets, 2, string.Format(CultureInfo.InvariantCulture,
                "<< /Type /Pages /Kids [ {0}] /Count {1} >>", kids, m_Pages.Count));
            // All text uses these two standard Helvetica faces, which are not embedded; XPS Glyphs
            // name their own font parts through FontUri, and this stub never reads those fonts.
            WriteObject(output, offsets, 3, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            WriteObject(output, offsets, 4, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");

            for (int i = 0; i < m_Pages.Count; i++)
            {
                PageData page = m_Pages[i];
                int pageObject = FIRST_PAGE_OBJECT + 2 * i;
                WriteObject(output, offsets, pageObject, string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents {2} 0 R >>",
                    XpsPageRenderer.Number(page.Width), XpsPageRenderer.Number(page.Height), pageObject + 1));

                byte[] compressed = ZlibCompress(page.Content);
                offsets.Add(output.Position);
                output.Write(string.Format(CultureInfo.InvariantCulture,
                    "{0} 0 obj\n<< /Length {1} /Filter /FlateDecode >>\nstream\n", pageObject + 1, compressed.Length));
                output.Write(compressed);
                output.Write("\nendstream\nendobj\n");
            }

            long xref = output.Position;
            output.Write(string.Format(CultureInfo.InvariantCulture, "xref\n0 {0}\n0000000000 65535 f \n", offsets.Count + 1));
            foreach (long offset in offsets)
            {
                output.Write(offset.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
            }

            output.Write(string.Format(CultureInfo.InvariantCulture,
                "trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", offsets.Count + 1, xref));
            stream.Flush();
        }

        private static void WriteObject(BinaryWriterHelper output, List<long> offsets, int number, string body)
        {
            offsets.Add(output.Position);
            output.Write(string.Format(CultureInfo.InvariantCulture, "{0} 0 obj\n{1}\nendobj\n", number, body));
        }

        /// <summary>
        /// zlib stream (RFC 1950: header, deflate data, Adler-32) as /FlateDecode expects.
        /// </summary>
        private static byte[] ZlibCompress(byte[] data)
        {
            using (MemoryStream result = new MemoryStream())
            {
                result.WriteByte(0x78);
                result.WriteByte(0x9C);
                using (DeflateStream deflate = new DeflateStream(result, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }

                uint a = 1, b = 0;
                foreach (byte value in data)
                {
                    a = (a + value) % 65521;
                    b = (b + a) % 65521;
                }

                uint adler = (b << 16) | a;
                result.WriteByte((byte)(adler >> 24));
                result.WriteByte((byte)(adler >> 16));
                result.WriteByte((byte)(adler >> 8));
                result.WriteByte((byte)adler);
                return result.ToArray();
            }
        }

        private class PageData
        {
            public double Width;
            public double Height;
            public byte[] Content;
        }

        /// <summary>
        /// Writes Latin-1 text and bytes and counts the position (the stream may not be seekable).
        /// </summary>
        private class BinaryWriterHelper
        {
            private readonly Stream m_Stream;

            public BinaryWriterHelper(Stream stream)
            {
                m_Stream = stream;
            }

            public long Position { get; private set; }

            public void Write(string text)
            {
                Write(Encoding.GetEncoding(28591).GetBytes(text));
            }

            public void Write(byte[] bytes)
            {
                m_Stream.Write(bytes, 0, bytes.Length);
                Position += bytes.Length;
            }
        }
    }
}
