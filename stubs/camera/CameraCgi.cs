// Stands in for the HTTP CGI of a Sony-type IP camera: /command/camera.cgi (settings given as query
// parameters, kept by the camera) and the still images /oneshotimage, /oneshotimage1, /oneshotimage2
// (a JPEG of the channel's ImageSize), both behind HTTP Basic authentication with the camera's
// credentials.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;

namespace StandIns.Camera
{
    internal class CameraCgi
    {
        public const string COMMAND_PATH = "/command/camera.cgi";
        public const string STILL_IMAGE_PATH = "/oneshotimage";

        private readonly CameraStandIn m_Camera;

        public CameraCgi(CameraStandIn camera)
        {
            m_Camera = camera;
        }

        /// <summary>
        /// Answers camera.cgi and the still images; false for any other path.
        /// </summary>
        public bool Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string channel = path.StartsWith(STILL_IMAGE_PATH) ? path.Substring(STILL_IMAGE_PATH.Length) : null;
            if (path != COMMAND_PATH && channel != "" && channel != "1" && channel != "2")
            {
                return false;
            }

            if (!IsAuthorized(context.Request.Headers["Authorization"]))
            {
                context.Response.StatusCode = 401;
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"camera\"");
            }
            else if (path == COMMAND_PATH)
            {
                // Each parameter given is kept as the camera's setting.
                foreach (string pair in context.Request.Url.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = pair.Split(new[] { '=' }, 2);
                    m_Camera.Settings[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : string.Empty;
                }

                context.Response.StatusCode = 204;
            }
            else
            {
                byte[] image = StillImage(m_Camera.Settings["ImageSize" + (channel == "" ? "1" : channel)]);
                context.Response.ContentType = "image/jpeg";
                context.Response.ContentLength64 = image.Length;
                context.Response.OutputStream.Write(image, 0, image.Length);
            }

            return true;
        }

        /// <summary>
        /// Checks the Basic credentials against the camera's login and password.
        /// </summary>
        private bool IsAuthorized(string authorization)
        {
            const string BASIC = "Basic ";
            if (authorization == null || !authorization.StartsWith(BASIC, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            try
            {
                string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(BASIC.Length).Trim()));
                return credentials == m_Camera.Login + ":" + m_Camera.Password;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// A JPEG of the size "width,height" (96 dpi): a gradient.
        /// </summary>
        private static byte[] StillImage(string size)
        {
            string[] dimensions = size.Split(',');
            int width = int.Parse(dimensions[0]), height = int.Parse(dimensions[1]);
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.SetResolution(96, 96);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                using (Brush background = new LinearGradientBrush(new Rectangle(0, 0, width, height), Color.DarkSlateGray, Color.LightGray, 45f))
                {
                    graphics.FillRectangle(background, 0, 0, width, height);
                }

                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }
    }
}
