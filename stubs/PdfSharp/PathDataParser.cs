// Stands in for the PDFsharp "XPS to PDF" add-on (assembly PdfSharp.Xps): XPS path geometry
// (abbreviated syntax and figure segments) written as PDF path construction operators.
using System;
using System.Globalization;
using System.Text;

namespace PdfSharp.Xps
{
    /// <summary>
    /// Reads the XPS abbreviated geometry syntax (F, M, L, H, V, C, Q, S, A, Z, absolute and relative)
    /// and writes the matching PDF operators (m, l, c, h).
    /// </summary>
    internal class PathDataParser
    {
        private readonly string m_Data;
        private readonly StringBuilder m_Output;
        private int m_Position;

        private double m_CurrentX;
        private double m_CurrentY;
        private double m_StartX;
        private double m_StartY;
        private double m_LastControlX;
        private double m_LastControlY;
        private bool m_HasLastControl;

        public PathDataParser(string data, StringBuilder output)
        {
            m_Data = data ?? string.Empty;
            m_Output = output;
        }

        /// <summary>
        /// Writes the geometry; returns true for the even-odd fill rule (F0, the default).
        /// </summary>
        public bool Parse()
        {
            bool evenOdd = true;
            char command = 'M';
            bool first = true;

            while (true)
            {
                SkipSeparators();
                if (m_Position >= m_Data.Length)
                {
                    break;
                }

                char c = m_Data[m_Position];
                if (char.IsLetter(c) && c != 'e' && c != 'E')
                {
                    command = c;
                    m_Position++;
                    if (command == 'F')
                    {
                        // Any number after F other than zero selects the nonzero rule here; XPS
                        // defines only F0 (even-odd) and F1 (nonzero), and this stub does not
                        // reject other values.
                        evenOdd = ReadNumber() == 0;
                        continue;
                    }

                    if (command == 'Z' || command == 'z')
                    {
                        Close();
                        continue;
                    }
                }
                else if (first)
                {
                    throw new FormatException("Path data must start with a command: " + m_Data);
                }

                first = false;
                ExecuteCommand(ref command);
            }

            return evenOdd;
        }

        private void ExecuteCommand(ref char command)
        {
            bool relative = char.IsLower(command);
            double dx = relative ? m_CurrentX : 0;
            double dy = relative ? m_CurrentY : 0;

            switch (char.ToUpperInvariant(command))
            {
                case 'M':
                    MoveTo(ReadNumber() + dx, ReadNumber() + dy);
                    // Further coordinate pairs are line segments.
                    command = relative ? 'l' : 'L';
                    break;
                case 'L':
                    LineTo(ReadNumber() + dx, ReadNumber() + dy);
                    break;
                case 'H':
                    LineTo(ReadNumber() + dx, m_CurrentY);
                    break;
                case 'V':
                    LineTo(m_CurrentX, ReadNumber() + dy);
                    break;
                case 'C':
                    CurveTo(ReadNumber() + dx, ReadNumber() + dy, ReadNumber() + dx, ReadNumber() + dy, ReadNumber() + dx, ReadNumber() + dy);
                    break;
                case 'Q':
                    QuadraticTo(ReadNumber() + dx, ReadNumber() + dy, ReadNumber() + dx, ReadNumber() + dy);
                    break;
                case 'S':
                    double x1 = m_HasLastControl ? 2 * m_CurrentX - m_LastControlX : m_CurrentX;
                    double y1 = m_HasLastControl ? 2 * m_CurrentY - m_LastControlY : m_CurrentY;
                    CurveTo(x1, y1, ReadNumber() + dx, ReadNumber() + dy, ReadNumber() + dx, ReadNumber() + dy);
                    break;
                case 'A':
                    double rx = ReadNumber();
                    double ry = ReadNumber();
                    double angle = ReadNumber();
                    bool largeArc = ReadNumber() != 0;
                    bool sweep = ReadNumber() != 0;
                    ArcTo(rx, ry, angle, largeArc, sweep, ReadNumber() + dx, ReadNumber() + dy);
                    break;
                default:
                    throw new FormatException("Unknown path command '" + command + "' in: " + m_Data);
            }
        }

        #region Operators

        public void MoveTo(double x, double y)
        {
            Write("{0} {1} m", x, y);
            m_CurrentX = m_StartX = x;
            m_CurrentY = m_StartY = y;
            m_HasLastControl = false;
        }

        public void LineTo(double x, double y)
        {
            Write("{0} {1} l", x, y);
            m_CurrentX = x;
            m_CurrentY = y;
            m_HasLastControl = false;
        }

        public void CurveTo(double x1, double y1, double x2, double y2, double x, double y)
        {
            Write("{0} {1} {2} {3} {4} {5} c", x1, y1, x2, y2, x, y);
            m_LastControlX = x2;
            m_LastControlY = y2;
            m_HasLastControl = true;
            m_CurrentX = x;
            m_CurrentY = y;
        }

        public void QuadraticTo(double qx, double qy, double x, double y)
        {
            double x0 = m_CurrentX;
            double y0 = m_CurrentY;
            CurveTo(x0 + 2.0 / 3 * (qx - x0), y0 + 2.0 / 3 * (qy - y0), x + 2.0 / 3 * (qx - x), y + 2.0 / 3 * (qy - y), x, y);
        }

        /// <summary>
        /// Elliptical arc from the current point to (x, y), as cubic Bezier curves of at most 90 degrees.
        /// </summary>
        public void ArcTo(double rx, double ry, double angleDegrees, bool largeArc, bool sweep, double x, double y)
        {
            double x0 = m_CurrentX;
            double y0 = m_CurrentY;
            rx = Math.Abs(rx);
            ry = Math.Abs(ry);
            if (rx == 0 || ry == 0 || (x0 == x && y0 == y))
            {
                LineTo(x, y);
                return;
            }

            double phi = angleDegrees * Math.PI / 180;
            double cos = Math.Cos(phi);
            double sin = Math.Sin(phi);

            // Centre of the ellipse (endpoint to centre parameterisation).
            double x1p = cos * (x0 - x) / 2 + sin * (y0 - y) / 2;
            double y1p = -sin * (x0 - x) / 2 + cos * (y0 - y) / 2;
            double lambda = (x1p * x1p) / (rx * rx) + (y1p * y1p) / (ry * ry);
            if (lambda > 1)
            {
                rx *= Math.Sqrt(lambda);
                ry *= Math.Sqrt(lambda);
            }

            double numerator = rx * rx * ry * ry - rx * rx * y1p * y1p - ry * ry * x1p * x1p;
            double denominator = rx * rx * y1p * y1p + ry * ry * x1p * x1p;
            double factor = Math.Sqrt(Math.Max(0, numerator / denominator)) * (largeArc == sweep ? -1 : 1);
            double cxp = factor * rx * y1p / ry;
            double cyp = -factor * ry * x1p / rx;
            double cx = cos * cxp - sin * cyp + (x0 + x) / 2;
            double cy = sin * cxp + cos * cyp + (y0 + y) / 2;

            double theta1 = Math.Atan2((y1p - cyp) / ry, (x1p - cxp) / rx);
            double theta2 = Math.Atan2((-y1p - cyp) / ry, (-x1p - cxp) / rx);
            double delta = theta2 - theta1;
            if (sweep && delta < 0)
            {
                delta += 2 * Math.PI;
            }
            else if (!sweep && delta > 0)
            {
                delta -= 2 * Math.PI;
            }

            int segments = (int)Math.Ceiling(Math.Abs(delta) / (Math.PI / 2) - 1e-9);
            double step = delta / Math.Max(1, segments);
            double k = 4.0 / 3 * Math.Tan(step / 4);
            double theta = theta1;
            for (int i = 0; i < Math.Max(1, segments); i++)
            {
                double t1 = theta;
                double t2 = theta + step;
                double e1x = Math.Cos(t1), e1y = Math.Sin(t1);
                double e2x = Math.Cos(t2), e2y = Math.Sin(t2);

                double ax = e1x - k * e1y, ay = e1y + k * e1x;
                double bx = e2x + k * e2y, by = e2y - k * e2x;

                CurveTo(cx + rx * ax * cos - ry * ay * sin, cy + rx * ax * sin + ry * ay * cos,
                        cx + rx * bx * cos - ry * by * sin, cy + rx * bx * sin + ry * by * cos,
                        cx + rx * e2x * cos - ry * e2y * sin, cy + rx * e2x * sin + ry * e2y * cos);
                theta = t2;
            }

            // Land exactly on the given end point.
            m_CurrentX = x;
            m_CurrentY = y;
        }

        public void Close()
        {
            m_Output.Append("h\n");
            m_CurrentX = m_StartX;
            m_CurrentY = m_StartY;
            m_HasLastControl = false;
        }

        #endregion

        #region Scanning

        private void SkipSeparators()
        {
            while (m_Position < m_Data.Length && (char.IsWhiteSpace(m_Data[m_Position]) || m_Data[m_Position] == ','))
            {
                m_Position++;
            }
        }

        private double ReadNumber()
        {
            SkipSeparators();
            int start = m_Position;
            if (m_Position < m_Data.Length && (m_Data[m_Position] == '-' || m_Data[m_Position] == '+'))
            {
                m_Position++;
            }

            while (m_Position < m_Data.Length)
            {
                char c = m_Data[m_Position];
                bool exponentSign = (c == '-' || c == '+') && (m_Data[m_Position - 1] == 'e' || m_Data[m_Position - 1] == 'E');
                if (char.IsDigit(c) || c == '.' || c == 'e' || c == 'E' || exponentSign)
                {
                    m_Position++;
                }
                else
                {
                    break;
                }
            }

            if (start == m_Position)
            {
                throw new FormatException("Number expected at position " + start + " in path data: " + m_Data);
            }

            return double.Parse(m_Data.Substring(start, m_Position - start), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private void Write(string format, params double[] values)
        {
            object[] numbers = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                numbers[i] = XpsPageRenderer.Number(values[i]);
            }

            m_Output.AppendFormat(CultureInfo.InvariantCulture, format, numbers).Append('\n');
        }

        #endregion
    }
}
