// Stands in for the PDFsharp "XPS to PDF" add-on (assembly PdfSharp.Xps): turns one XPS fixed page
// into a PDF content stream (paths and glyph runs; see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace PdfSharp.Xps
{
    /// <summary>
    /// Renders the elements of one fixed page (Canvas, Path, Glyphs) as PDF drawing operators.
    /// </summary>
    internal class XpsPageRenderer
    {
        private const string STATIC_RESOURCE = "{StaticResource ";

        private static readonly Encoding WinAnsi = Encoding.GetEncoding(1252);

        private readonly XpsPackage m_Package;
        private readonly string m_PagePart;
        private readonly double m_PageHeight;
        private readonly StringBuilder m_Content = new StringBuilder();
        private readonly List<Dictionary<string, XElement>> m_Resources = new List<Dictionary<string, XElement>>();

        public XpsPageRenderer(XpsPackage package, string pagePart, double pageHeight)
        {
            m_Package = package;
            m_PagePart = pagePart;
            m_PageHeight = pageHeight;
        }

        /// <summary>
        /// Content stream of the page: XPS units (1/96 inch, y downwards) are mapped on PDF points.
        /// </summary>
        public string Render(XElement fixedPage)
        {
            double scale = PdfWriter.PointsPerXpsUnit;
            Append("{0} 0 0 {1} 0 {2} cm", scale, -scale, m_PageHeight * scale);
            RenderContainer(fixedPage);
            return m_Content.ToString();
        }

        #region Elements

        private void RenderContainer(XElement container)
        {
            bool hasResources = PushResources(container);
            foreach (XElement child in container.Elements())
            {
                switch (child.Name.LocalName)
                {
                    case "Canvas":
                        RenderCanvas(child);
                        break;
                    case "Path":
                        RenderPath(child);
                        break;
                    case "Glyphs":
                        RenderGlyphs(child);
                        break;
                }
            }

            if (hasResources)
            {
                m_Resources.RemoveAt(m_Resources.Count - 1);
            }
        }

        private void RenderCanvas(XElement canvas)
        {
            // Only the canvas RenderTransform is applied; XPS Clip, Opacity and OpacityMask on a
            // Canvas, which clip or fade everything inside it, are not read in this stub.
            m_Content.Append("q\n");
            ApplyTransform(GetProperty(canvas, "RenderTransform"));
            RenderContainer(canvas);
            m_Content.Append("Q\n");
        }

        private void RenderPath(XElement path)
        {
            object data = GetProperty(path, "Data");
            double[] fill = ResolveBrush(GetProperty(path, "Fill"));
            double[] stroke = ResolveBrush(GetProperty(path, "Stroke"));
            if (data == null || (fill == null && stroke == null))
            {
                return;
            }

            StringBuilder pathOperators = new StringBuilder();
            bool evenOdd;
            object geometryTransform;
            BuildGeometry(data, pathOperators, out evenOdd, out geometryTransform);
            if (pathOperators.Length == 0)
            {
                return;
            }

            m_Content.Append("q\n");
            ApplyTransform(GetProperty(path, "RenderTransform"));
            ApplyTransform(geometryTransform);

            if (fill != null)
            {
                Append("{0} {1} {2} rg", fill[0], fill[1], fill[2]);
            }

            if (stroke != null)
            {
                Append("{0} {1} {2} RG", stroke[0], stroke[1], stroke[2]);
                // Only the thickness carries over; XPS dash arrays, line caps, line joins and
                // miter limits are not written, so the PDF defaults apply: a solid line, butt caps
                // and miter joins.
                Append("{0} w", ReadDouble(path, "StrokeThickness", 1));
            }

            m_Content.Append(pathOperators);
            if (fill != null && stroke != null)
            {
                m_Content.Append(evenOdd ? "B*\n" : "B\n");
            }
            else if (fill != null)
            {
                m_Content.Append(evenOdd ? "f*\n" : "f\n");
            }
            else
            {
                m_Content.Append("S\n");
            }

            m_Content.Append("Q\n");
        }

        private void RenderGlyphs(XElement glyphs)
        {
            string text = (string)glyphs.Attribute("UnicodeString");
            double[] fill = ResolveBrush(GetProperty(glyphs, "Fill"));
            if (string.IsNullOrEmpty(text) || fill == null)
            {
                return;
            }

            if (text.StartsWith("{}", StringComparison.Ordinal))
            {
                text = text.Substring(2);
            }

            double size = ReadDouble(glyphs, "FontRenderingEmSize", 12);
            double x = ReadDouble(glyphs, "OriginX", 0);
            double y = ReadDouble(glyphs, "OriginY", 0);
            string simulations = (string)glyphs.Attribute("StyleSimulations") ?? string.Empty;
            // Every font becomes Helvetica, and only a Bold style simulation picks the bold face;
            // italic simulation and the font named by FontUri are ignored here, unlike XPS, which
            // draws the run with that font.
            string font = simulations.Contains("Bold") ? "/F2" : "/F1";

            m_Content.Append("q\n");
            ApplyTransform(GetProperty(glyphs, "RenderTransform"));
            Append("{0} {1} {2} rg", fill[0], fill[1], fill[2]);
            m_Content.Append("BT\n");
            Append(font + " {0} Tf", size);

            double?[] advances = ReadAdvances((string)glyphs.Attribute("Indices"), text.Length);
            if (advances == null)
            {
                // Whole run at its origin (the PDF font spaces it).
                Append("1 0 0 -1 {0} {1} Tm", x, y);
                m_Content.Append(ToHexString(text)).Append(" Tj\n");
            }
            else
            {
                // One character at a time, at the advances the XPS page gives (1/100 em).
                for (int i = 0; i < text.Length; i++)
                {
                    Append("1 0 0 -1 {0} {1} Tm", x, y);
                    m_Content.Append(ToHexString(text[i].ToString())).Append(" Tj\n");
                    // A missing advance becomes half an em here, for example 6 units at size 12;
                    // XPS uses the font's own advance width for that glyph in that case.
                    x += (advances[i] ?? 50) * size / 100;
                }
            }

            m_Content.Append("ET\nQ\n");
        }

        /// <summary>
        /// Advance widths of the Indices attribute, one per character; null when the glyph mapping is
        /// not one glyph per character (clusters).
        /// </summary>
        private static double?[] ReadAdvances(string indices, int length)
        {
            if (string.IsNullOrEmpty(indices) || indices.Contains("("))
            {
                return null;
            }

            string[] entries = indices.Split(';');
            if (entries.Length > length)
            {
                return null;
            }

            double?[] advances = new double?[length];
            for (int i = 0; i < entries.Length; i++)
            {
                string[] fields = entries[i].Split(',');
                double advance;
                if (fields.Length > 1 && double.TryParse(fields[1], NumberStyles.Float, CultureInfo.InvariantCulture, out advance))
                {
                    advances[i] = advance;
                }
            }

            return advances;
        }

        #endregion

        #region Properties and resources

        /// <summary>
        /// Value of a property given as attribute (string) or as property element (its first child).
        /// </summary>
        private static object GetProperty(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            if (attribute != null)
            {
                return attribute.Value;
            }

            string propertyElementName = element.Name.LocalName + "." + name;
            XElement propertyElement = element.Elements().FirstOrDefault(x => x.Name.LocalName == propertyElementName);
            return propertyElement == null ? null : propertyElement.Elements().FirstOrDefault();
        }

        private bool PushResources(XElement container)
        {
            XElement resources = container.Elements().FirstOrDefault(x => x.Name.LocalName == container.Name.LocalName + ".Resources");
            if (resources == null)
            {
                return false;
            }

            Dictionary<string, XElement> dictionary = new Dictionary<string, XElement>();
            foreach (XElement resourceDictionary in resources.Elements().Where(x => x.Name.LocalName == "ResourceDictionary"))
            {
                XElement source = resourceDictionary;
                string remote = (string)resourceDictionary.Attribute("Source");
                if (!string.IsNullOrEmpty(remote))
                {
                    source = m_Package.LoadXml(m_Package.ResolvePartName(m_PagePart, remote));
                }

                foreach (XElement resource in source.Elements())
                {
                    XAttribute key = resource.Attributes().FirstOrDefault(x => x.Name.LocalName == "Key");
                    if (key != null)
                    {
                        dictionary[key.Value] = resource;
                    }
                }
            }

            m_Resources.Add(dictionary);
            return true;
        }

        /// <summary>
        /// The element a "{StaticResource key}" value names, else the value itself.
        /// </summary>
        private object Resolve(object value)
        {
            string text = value as string;
            if (text == null || !text.StartsWith(STATIC_RESOURCE, StringComparison.Ordinal))
            {
                return value;
            }

            string key = text.Substring(STATIC_RESOURCE.Length).TrimEnd('}').Trim();
            for (int i = m_Resources.Count - 1; i >= 0; i--)
            {
                XElement resource;
                if (m_Resources[i].TryGetValue(key, out resource))
                {
                    return resource;
                }
            }

            return null;
        }

        /// <summary>
        /// RGB (0..1) of a solid brush; gradient brushes give their first stop; others (image, visual)
        /// and fully transparent colours give null.
        /// </summary>
        private double[] ResolveBrush(object value)
        {
            value = Resolve(value);
            string color = value as string;
            XElement brush = value as XElement;
            if (brush != null)
            {
                switch (brush.Name.LocalName)
                {
                    case "SolidColorBrush":
                        color = (string)brush.Attribute("Color");
                        break;
                    case "LinearGradientBrush":
                    case "RadialGradientBrush":
                        XElement stop = brush.Descendants().FirstOrDefault(x => x.Name.LocalName == "GradientStop");
                        color = stop == null ? null : (string)stop.Attribute("Color");
                        break;
                }
            }

            return ParseColor(color);
        }

        private static double[] ParseColor(string color)
        {
            if (string.IsNullOrEmpty(color))
            {
                return null;
            }

            color = color.Trim();
            double alpha;
            double[] rgb;
            if (color.StartsWith("sc#", StringComparison.OrdinalIgnoreCase))
            {
                // XPS sc# components are linear scRGB values; this stub clamps them to 0..1 and
                // writes them unchanged as PDF RGB. As a result, mid tones come out darker than
                // the same colour written as #RRGGBB.
                double[] values = color.Substring(3).Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                alpha = values.Length == 4 ? values[0] : 1;
                rgb = values.Skip(values.Length - 3).Select(x => Math.Max(0, Math.Min(1, x))).ToArray();
            }
            else if (color.StartsWith("#", StringComparison.Ordinal))
            {
                string hex = color.Substring(1);
                uint argb = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                alpha = hex.Length == 8 ? ((argb >> 24) & 0xFF) / 255.0 : 1;
                rgb = new[] { ((argb >> 16) & 0xFF) / 255.0, ((argb >> 8) & 0xFF) / 255.0, (argb & 0xFF) / 255.0 };
            }
            else
            {
                return null;
            }

            // Any alpha above zero is drawn fully opaque, and Opacity attributes are not read; XPS
            // blends colours with partial alpha into what lies beneath.
            return alpha <= 0 ? null : rgb;
        }

        private void ApplyTransform(object value)
        {
            value = Resolve(value);
            string matrix = value as string;
            XElement transform = value as XElement;
            if (transform != null && transform.Name.LocalName == "MatrixTransform")
            {
                matrix = (string)transform.Attribute("Matrix");
            }

            if (string.IsNullOrEmpty(matrix))
            {
                return;
            }

            double[] m = ParseNumbers(matrix);
            if (m.Length == 6)
            {
                Append("{0} {1} {2} {3} {4} {5} cm", m[0], m[1], m[2], m[3], m[4], m[5]);
            }
        }

        #endregion

        #region Geometry

        private void BuildGeometry(object data, StringBuilder output, out bool evenOdd, out object transform)
        {
            evenOdd = true;
            transform = null;
            data = Resolve(data);

            string abbreviated = data as string;
            if (abbreviated != null)
            {
                evenOdd = new PathDataParser(abbreviated, output).Parse();
                return;
            }

            XElement geometry = data as XElement;
            if (geometry == null || geometry.Name.LocalName != "PathGeometry")
            {
                return;
            }

            evenOdd = !string.Equals((string)geometry.Attribute("FillRule"), "NonZero", StringComparison.OrdinalIgnoreCase);
            transform = GetProperty(geometry, "Transform");

            string figures = (string)geometry.Attribute("Figures");
            if (!string.IsNullOrEmpty(figures))
            {
                new PathDataParser(figures, output).Parse();
            }

            foreach (XElement figure in geometry.Elements().Where(x => x.Name.LocalName == "PathFigure"))
            {
                BuildFigure(figure, output);
            }
        }

        private static void BuildFigure(XElement figure, StringBuilder output)
        {
            PathDataParser builder = new PathDataParser(string.Empty, output);
            double[] start = ParseNumbers((string)figure.Attribute("StartPoint") ?? "0,0");
            builder.MoveTo(start[0], start[1]);

            foreach (XElement segment in figure.Elements())
            {
                switch (segment.Name.LocalName)
                {
                    case "PolyLineSegment":
                    case "LineSegment":
                        double[] points = ParseNumbers((string)segment.Attribute("Points") ?? (string)segment.Attribute("Point"));
                        for (int i = 0; i + 1 < points.Length; i += 2)
                        {
                            builder.LineTo(points[i], points[i + 1]);
                        }
                        break;
                    case "PolyBezierSegment":
                        double[] bezier = ParseNumbers((string)segment.Attribute("Points"));
                        for (int i = 0; i + 5 < bezier.Length; i += 6)
                        {
                            builder.CurveTo(bezier[i], bezier[i + 1], bezier[i + 2], bezier[i + 3], bezier[i + 4], bezier[i + 5]);
                        }
                        break;
                    case "BezierSegment":
                        double[] p1 = ParseNumbers((string)segment.Attribute("Point1"));
                        double[] p2 = ParseNumbers((string)segment.Attribute("Point2"));
                        double[] p3 = ParseNumbers((string)segment.Attribute("Point3"));
                        builder.CurveTo(p1[0], p1[1], p2[0], p2[1], p3[0], p3[1]);
                        break;
                    case "PolyQuadraticBezierSegment":
                        double[] quadratic = ParseNumbers((string)segment.Attribute("Points"));
                        for (int i = 0; i + 3 < quadratic.Length; i += 4)
                        {
                            builder.QuadraticTo(quadratic[i], quadratic[i + 1], quadratic[i + 2], quadratic[i + 3]);
                        }
                        break;
                    case "ArcSegment":
                        double[] size = ParseNumbers((string)segment.Attribute("Size"));
                        double[] end = ParseNumbers((string)segment.Attribute("Point"));
                        builder.ArcTo(size[0], size[1], ReadDouble(segment, "RotationAngle", 0),
                            string.Equals((string)segment.Attribute("IsLargeArc"), "true", StringComparison.OrdinalIgnoreCase),
                            string.Equals((string)segment.Attribute("SweepDirection"), "Clockwise", StringComparison.OrdinalIgnoreCase),
                            end[0], end[1]);
                        break;
                }
            }

            // XPS PathFigure IsFilled and segment IsStroked are not read in this stub. Every
            // figure is filled and stroked as its Path asks, even where XPS would leave a figure
            // unfilled or a segment unstroked.
            if (string.Equals((string)figure.Attribute("IsClosed"), "true", StringComparison.OrdinalIgnoreCase))
            {
                builder.Close();
            }
        }

        #endregion

        #region Helpers

        internal static double ReadDouble(XElement element, string name, double defaultValue)
        {
            double value;
            string text = (string)element.Attribute(name);
            return text != null && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        internal static double[] ParseNumbers(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new double[0];
            }

            return text.Split(new[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => double.Parse(x, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();
        }

        internal static string Number(double value)
        {
            return Math.Round(value, 4).ToString("0.####", CultureInfo.InvariantCulture);
        }

        private void Append(string format, params double[] values)
        {
            m_Content.AppendFormat(CultureInfo.InvariantCulture, format, values.Select(Number).Cast<object>().ToArray()).Append('\n');
        }

        private static string ToHexString(string text)
        {
            StringBuilder hex = new StringBuilder("<");
            foreach (byte b in WinAnsi.GetBytes(text))
            {
                hex.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }

            return hex.Append('>').ToString();
        }

        #endregion
    }
}
