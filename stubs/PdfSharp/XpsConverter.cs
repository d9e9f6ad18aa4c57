// Stands in for the PDFsharp "XPS to PDF" add-on (assembly PdfSharp.Xps, class PdfSharp.Xps.XpsConverter):
// reads an XPS package and writes its pages as a PDF (vector paths and text; see README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace PdfSharp.Xps
{
    /// <summary>
    /// Converts an XPS document into a PDF document.
    /// </summary>
    public static class XpsConverter
    {
        /// <summary>
        /// Converts the fixed document number <paramref name="docIndex"/> (0-based) of the XPS file
        /// <paramref name="xpsFilename"/> into the PDF file <paramref name="pdfFilename"/>.
        /// </summary>
        public static void Convert(string xpsFilename, string pdfFilename, int docIndex)
        {
            if (string.IsNullOrEmpty(xpsFilename))
            {
                throw new ArgumentNullException("xpsFilename");
            }

            if (string.IsNullOrEmpty(pdfFilename))
            {
                throw new ArgumentNullException("pdfFilename");
            }

            using (FileStream xpsStream = File.OpenRead(xpsFilename))
            using (ZipArchive archive = new ZipArchive(xpsStream, ZipArchiveMode.Read))
            {
                XpsPackage package = new XpsPackage(archive);
                IList<string> pageParts = package.GetPageParts(docIndex);

                PdfWriter writer = new PdfWriter();
                foreach (string pagePart in pageParts)
                {
                    XElement fixedPage = package.LoadXml(pagePart);
                    double width = XpsPageRenderer.ReadDouble(fixedPage, "Width", 816);
                    double height = XpsPageRenderer.ReadDouble(fixedPage, "Height", 1056);

                    XpsPageRenderer renderer = new XpsPageRenderer(package, pagePart, height);
                    string content = renderer.Render(fixedPage);
                    writer.AddPage(width * PdfWriter.PointsPerXpsUnit, height * PdfWriter.PointsPerXpsUnit, content);
                }

                using (FileStream pdfStream = File.Create(pdfFilename))
                {
                    writer.Write(pdfStream);
                }
            }
        }
    }

    /// <summary>
    /// The parts of an XPS package (a ZIP file) and the links between them.
    /// </summary>
    internal class XpsPackage
    {
        private const string FIXED_REPRESENTATION = "/fixedrepresentation";

        private readonly ZipArchive m_Archive;

        public XpsPackage(ZipArchive archive)
        {
            m_Archive = archive;
        }

        /// <summary>
        /// Part names of the pages of the document at <paramref name="docIndex"/>, in order.
        /// </summary>
        public IList<string> GetPageParts(int docIndex)
        {
            XElement rels = LoadXml("/_rels/.rels");
            XElement root = rels.Elements().FirstOrDefault(x => x.Name.LocalName == "Relationship" &&
                ((string)x.Attribute("Type") ?? string.Empty).EndsWith(FIXED_REPRESENTATION, StringComparison.OrdinalIgnoreCase));
            if (root == null)
            {
                throw new InvalidDataException("The XPS package has no fixed representation.");
            }

            string rootPart = ResolvePartName("/", (string)root.Attribute("Target"));
            XElement rootElement = LoadXml(rootPart);

            string documentPart;
            if (rootElement.Name.LocalName == "FixedDocumentSequence")
            {
                List<XElement> references = rootElement.Elements().Where(x => x.Name.LocalName == "DocumentReference").ToList();
                if (docIndex < 0 || docIndex >= references.Count)
                {
                    throw new ArgumentOutOfRangeException("docIndex", "The XPS document sequence has no document " + docIndex + ".");
                }

                documentPart = ResolvePartName(rootPart, (string)references[docIndex].Attribute("Source"));
            }
            else
            {
                documentPart = rootPart;
            }

            XElement document = LoadXml(documentPart);
            return document.Elements()
                .Where(x => x.Name.LocalName == "PageContent")
                .Select(x => ResolvePartName(documentPart, (string)x.Attribute("Source")))
                .ToList();
        }

        /// <summary>
        /// Absolute part name of <paramref name="target"/> seen from the part <paramref name="sourcePart"/>.
        /// </summary>
        public string ResolvePartName(string sourcePart, string target)
        {
            if (string.IsNullOrEmpty(target))
            {
                throw new InvalidDataException("Empty part reference in part " + sourcePart + ".");
            }

            Uri baseUri = new Uri("http://package" + sourcePart);
            Uri resolved = new Uri(baseUri, target);
            return Uri.UnescapeDataString(resolved.AbsolutePath);
        }

        public XElement LoadXml(string partName)
        {
            string entryName = partName.TrimStart('/');
            ZipArchiveEntry entry = m_Archive.Entries.FirstOrDefault(x =>
                string.Equals(Uri.UnescapeDataString(x.FullName), entryName, StringComparison.OrdinalIgnoreCase));
            if (entry == null)
            {
                throw new InvalidDataException("The XPS package has no part " + partName + ".");
            }

            using (Stream stream = entry.Open())
            {
                return XDocument.Load(stream).Root;
            }
        }
    }
}
