/*
 * Lets the user pick an image file, shrinks it to fit within 500 by 500 pixels and returns it as a
 * byte array. ImportMyProfilePicture opens the file dialog, loads the file, passes the image to
 * ResizeImage and converts the result with ImageConverter, logging any of four caught exception
 * types through the injected logger. GetMaxSelectionSquare and CropImage compute a centered square
 * and copy out a region of an image. All helpers log a null image before throwing.
 */
using System;
using System.Windows;
using System.Drawing;
using System.Drawing.Drawing2D;

using Microsoft.Win32;

using Microsoft.Practices.Prism.Logging;

using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.MyProfile.Services
{
    /// <summary>
    /// Provides methods to import a new picture for the user profile
    /// </summary>
    public class ImportMyProfilePictureService : IImportMyProfilePictureService
    {
        #region Definitions

        /// <summary>
        /// The {0} placeholder is filled with the localized description of the picture types, and
        /// the part after the pipe lists the extensions the dialog accepts.
        /// </summary>
        private const string FILTER = "{0} (*.bmp, *.jpg, *.jpeg, *.png, *.gif)|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
        /// <summary>
        /// Width and height limits in pixels that ResizeImage fits the picture into.
        /// </summary>
        private const int MAX_WIDTH = 500;
        private const int MAX_HEIGTH = 500;

        #endregion

        #region Member

        private ILoggerFacade m_Logger;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ImportMyProfilePictureService class.
        /// </summary>
        public ImportMyProfilePictureService(ILoggerFacade logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }

            m_Logger = logger;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when the dialog is cancelled or when one of the caught exceptions occurs,
        /// so callers must handle a null result. Exceptions of any other type propagate to the
        /// caller.
        /// </summary>
        public byte[] ImportMyProfilePicture()
        {
            byte[] imgage = null;

            OpenFileDialog ofd = new OpenFileDialog { Filter = string.Format(FILTER, ClientResources.PictureTypes), FilterIndex = 0 };
            if (ofd.ShowDialog() == true)
            {
                string fileName = ofd.FileName;
                try
                {
                    // FileNotFoundException and OutOfMemoryException from loading land in the
                    // catch blocks below, which log them and leave the result null.
                    Image fullsizeImage = Image.FromFile(fileName);
                    Image newImage = ResizeImage(fullsizeImage, MAX_WIDTH, MAX_HEIGTH);

                    ImageConverter imgConv = new ImageConverter();
                    imgage = (byte[])imgConv.ConvertTo(newImage, typeof(byte[]));
                }
                catch (System.OutOfMemoryException ex)
                {
                    string error = this.GetType().Name +" - Method ImportMyProfilePicture - An out-of-memory exception occurs: " + ex.Message;
                    m_Logger.Log(error, Category.Exception, Priority.Medium);
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    string error = this.GetType().Name + " - Method ImportMyProfilePicture - An file not found exception occurs: " + ex.Message;
                    m_Logger.Log(error, Category.Exception, Priority.Medium);
                }
                catch (System.ArgumentException ex)
                {
                    string error = this.GetType().Name + " - Method ImportMyProfilePicture - An argument exception occurs: " + ex.Message;
                    m_Logger.Log(error, Category.Exception, Priority.Medium);
                }
                catch (System.NotSupportedException ex)
                {
                    string error = this.GetType().Name + " - Method ImportMyProfilePicture - An not supported exception occurs: " + ex.Message;
                    m_Logger.Log(error, Category.Exception, Priority.Medium);
                }
            }

            return imgage;
        }

        /// <summary>
        /// Keeps the aspect ratio and never enlarges. For example, 1000x800 becomes 500x400,
        /// 600x1200 becomes 250x500, and 300x200 stays 300x200. Integer division truncates the
        /// computed side.
        /// </summary>
        private Image ResizeImage(Image fullsizeImage, int newMaxWidth, int maxHeight)
        {
            if (fullsizeImage == null)
            {
                string error = this.GetType().Name + " - Method ResizeImage - The parameter 'fullsizeImage' is null.";
                m_Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("fullsizeImage", "the parameter fullsizeImage is null");
            }

            // Two half turns bring the picture back to its original orientation, but both modify
            // the passed image in place before the thumbnail is taken.
            fullsizeImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            fullsizeImage.RotateFlip(RotateFlipType.Rotate180FlipNone);

            int newWidth = newMaxWidth < fullsizeImage.Width ? newMaxWidth : fullsizeImage.Width;
            // Scales the height by the same factor as the width, so the aspect ratio is kept.
            int newHeigth = fullsizeImage.Height * newWidth / fullsizeImage.Width;
            // A tall image can still exceed the limit after the width is fitted, so the height
            // becomes the limiting side instead.
            if (newHeigth > maxHeight)
            {
                // Resize with height instead
                newWidth = fullsizeImage.Width * maxHeight / fullsizeImage.Height;
                newHeigth = maxHeight;
            }

            return fullsizeImage.GetThumbnailImage(newWidth, newHeigth, null, IntPtr.Zero);
        }

        /// <summary>
        /// Returns the largest centered square. For an 800x600 image, minDem is 600 and the result
        /// is (100, 0, 600, 600).
        /// </summary>
        private Rectangle GetMaxSelectionSquare(Image fullsizeImage)
        {
            if (fullsizeImage == null)
            {
                string error = this.GetType().Name + " - Method GetMaxSelectionSquare - The parameter 'fullsizeImage' is null.";
                m_Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("fullsizeImage", "the parameter fullsizeImage is null");
            }

            int minDem = Math.Min(fullsizeImage.Width, fullsizeImage.Height);
            return new Rectangle(fullsizeImage.Width / 2 - minDem / 2, fullsizeImage.Height / 2 - minDem / 2, minDem, minDem);
        }

        /// <summary>
        /// Copies the image into a temporary Bitmap, clones the requested area out of it and
        /// disposes the copy. The caller owns the returned bitmap, and cropArea must lie inside the
        /// image.
        /// </summary>
        private Bitmap CropImage(Image fullsizeImage, Rectangle cropArea)
        {
            if (fullsizeImage == null)
            {
                string error = this.GetType().Name + " - Method CropImage - The parameter 'fullsizeImage' is null.";
                m_Logger.Log(error, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("fullsizeImage", "the parameter fullsizeImage is null");
            }

            Bitmap bmpImage;
            using (Bitmap bmpImage2 = new Bitmap(fullsizeImage))
            {
                bmpImage = bmpImage2.Clone(cropArea, bmpImage2.PixelFormat);
            }

            return bmpImage;
        }

        #endregion
    }
}
