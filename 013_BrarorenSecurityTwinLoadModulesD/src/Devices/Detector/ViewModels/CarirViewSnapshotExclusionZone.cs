/*
 * Holds the state of one rectangular exclusion zone drawn over a snapshot: its zone identifier,
 * its top-left and bottom-right corners in canvas coordinates, a selection flag and the colours
 * used to draw it. The two corner points are the only stored geometry; Width, Height, X and Y are
 * computed from them, so each corner setter also raises change notifications for the values
 * derived from it. Move and Resize rewrite the corners and push edges back inside the image size
 * given at construction, and Resize also limits shrinking to 30 units per axis. The delete command
 * does not remove anything itself; it publishes the zone identifier on the event aggregator.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    #region Références des espaces de noms

    using System;
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Media;

    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
    using Braroren.Security.TwinLoad.Controls.Thumb;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Events.Detector;

    using Microsoft.Practices.Prism.Commands;

    #endregion

    /// <summary>
    /// The owning view model creates one instance per configured zone and removes it from its
    /// collection when the zone is deleted.
    /// </summary>
    public class CarirViewSnapshotExclusionZone : BrarorenViewModelBase, IDragContext
    {
        #region Champs

        /// <summary>
        /// Fill brushes use half opacity, so the snapshot under a zone stays visible through the
        /// fill.
        /// </summary>
        private const double OPACITY_COLOR_FILL = 0.50;
        /// <summary>
        /// Lower bounds that Resize keeps when shrinking an edge; Move does not use them.
        /// </summary>
        private const double MINIMUM_WIDTH      = 30.0;
        private const double MINIMUM_HEIGHT     = 30.0;

        /// <summary>
        /// Outline colour for each zone; any zone value not matched in ForegroundColor falls back
        /// to white.
        /// </summary>
        private static readonly Color m_ColorExclusionZone1        = Color.FromRgb(255, 51, 51);
        private static readonly Color m_ColorExclusionZone2        = Color.FromRgb(255, 255, 51);
        private static readonly Color m_ColorExclusionZone3        = Color.FromRgb(153, 255, 51);
        private static readonly Color m_ColorExclusionZone4        = Color.FromRgb(51, 255, 255);
        private static readonly Color m_DefaultColorExclusionZone  = Color.FromRgb(255, 255, 255);

        /// <summary>
        /// These brushes are static, so every instance for the same zone shares one brush and the
        /// fill is built once rather than per rectangle.
        /// </summary>
        private static readonly SolidColorBrush m_ColorFillExclusionZone1        = new SolidColorBrush(m_ColorExclusionZone1) { Opacity = OPACITY_COLOR_FILL };
        private static readonly SolidColorBrush m_ColorFillExclusionZone2        = new SolidColorBrush(m_ColorExclusionZone2) { Opacity = OPACITY_COLOR_FILL };
        private static readonly SolidColorBrush m_ColorFillExclusionZone3        = new SolidColorBrush(m_ColorExclusionZone3) { Opacity = OPACITY_COLOR_FILL };
        private static readonly SolidColorBrush m_ColorFillExclusionZone4        = new SolidColorBrush(m_ColorExclusionZone4) { Opacity = OPACITY_COLOR_FILL };
        private static readonly SolidColorBrush m_DefaultColorFillExclusionZone  = new SolidColorBrush(m_DefaultColorExclusionZone) { Opacity = OPACITY_COLOR_FILL };

        private DelegateCommand m_DeleteExclusionZoneCommand;
        private Point           m_InitialPoint;
        private Point           m_EndingPoint;
        /// <summary>
        /// Backing field of IsSelected; writing it directly skips the change notification.
        /// </summary>
        public bool             m_IsSelected;

        #endregion

        #region Commandes

        /// <summary>
        /// Created lazily on first read and then cached, so bindings always get the same command
        /// instance.
        /// </summary>
        public DelegateCommand DeleteExclusionZoneCommand
        {
            get
            {
                if (m_DeleteExclusionZoneCommand == null)
                {
                    m_DeleteExclusionZoneCommand = new DelegateCommand(OnDeleteExclusionZoneCommand);
                }

                return m_DeleteExclusionZoneCommand;
            }
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// The label is the enum's underlying value plus one, formatted with the invariant culture,
        /// so a zone whose value is 0 reads "1".
        /// </summary>
        public string Text
        {
            get
            {
                return (((int) ExclusionZone) + 1).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Fixed at construction; it selects the colours, the label and the identifier published on
        /// delete.
        /// </summary>
        public DetectorExclusionZone ExclusionZone { get; private set; }

        public Point InitialPoint
        {
            get
            {
                return m_InitialPoint;
            }
            // Moving the top-left corner changes X, Y, Width and Height at once, so all of them
            // are raised; nothing is raised when the point is unchanged.
            set
            {
                if (m_InitialPoint != value)
                {
                    m_InitialPoint = value;
                    RaisePropertyChanged(() => InitialPoint);
                    RaisePropertyChanged(() => X);
                    RaisePropertyChanged(() => Y);
                    RaisePropertyChanged(() => Width);
                    RaisePropertyChanged(() => Height);
                }
            }
        }

        public Point EndingPoint
        {
            get
            {
                return m_EndingPoint;
            }
            // The bottom-right corner only feeds Width and Height, so X and Y are not raised.
            // Neither corner setter clamps the point or reorders the two corners.
            set
            {
                if (m_EndingPoint != value)
                {
                    m_EndingPoint = value;
                    RaisePropertyChanged(() => EndingPoint);
                    RaisePropertyChanged(() => Width);
                    RaisePropertyChanged(() => Height);
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                if (m_IsSelected != value)
                {
                    m_IsSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }

        /// <summary>
        /// Not normalized: this is negative when EndingPoint lies to the left of InitialPoint.
        /// </summary>
        public double Width
        {
            get
            {
                return EndingPoint.X - InitialPoint.X;
            }
        }

        /// <summary>
        /// Not normalized: this is negative when EndingPoint lies above InitialPoint.
        /// </summary>
        public double Height
        {
            get
            {
                return EndingPoint.Y - InitialPoint.Y;
            }
        }

        public double X
        {
            get
            {
                return InitialPoint.X;
            }
            // Moves only the left edge, because EndingPoint stays where it is, so Width changes by
            // the opposite amount. For example, with the right edge at 80, setting X from 10 to 20
            // turns a Width of 70 into 60.
            set
            {
                if (InitialPoint.X != value)
                {
                    InitialPoint = new Point(value, InitialPoint.Y);
                    RaisePropertyChanged(() => X);
                }
            }
        }

        public double Y
        {
            get
            {
                return InitialPoint.Y;
            }
            set
            {
                if (InitialPoint.Y != value)
                {
                    InitialPoint = new Point(InitialPoint.X, value);
                    RaisePropertyChanged(() => Y);
                }
            }
        }

        public Color ForegroundColor
        {
            get
            {
                // The default branch covers any zone value other than the four named ones.
                switch (ExclusionZone)
                {
                    case DetectorExclusionZone.ExclusionZone1:
                        return m_ColorExclusionZone1;

                    case DetectorExclusionZone.ExclusionZone2:
                        return m_ColorExclusionZone2;

                    case DetectorExclusionZone.ExclusionZone3:
                        return m_ColorExclusionZone3;

                    case DetectorExclusionZone.ExclusionZone4:
                        return m_ColorExclusionZone4;

                    default:
                        return m_DefaultColorExclusionZone;
                }
            }
        }

        public SolidColorBrush BackgroundExclusionZone
        {
            get
            {
                switch (ExclusionZone)
                {
                    case DetectorExclusionZone.ExclusionZone1:
                        return m_ColorFillExclusionZone1;

                    case DetectorExclusionZone.ExclusionZone2:
                        return m_ColorFillExclusionZone2;

                    case DetectorExclusionZone.ExclusionZone3:
                        return m_ColorFillExclusionZone3;

                    case DetectorExclusionZone.ExclusionZone4:
                        return m_ColorFillExclusionZone4;

                    default:
                        return m_DefaultColorFillExclusionZone;
                }
            }
        }

        /// <summary>
        /// Bounds that Move and Resize use to clamp the right and bottom edges; they are set only
        /// by the constructor.
        /// </summary>
        public int WidthImage { get; private set; }

        public int HeightImage { get; private set; }
        #endregion

        #region Constructeur(s)

        /// <summary>
        /// Values go through the property setters, so notifications fire during construction. No
        /// clamping happens here, and the image size is stored after the points.
        /// </summary>
        public CarirViewSnapshotExclusionZone(DetectorExclusionZone exclusionZone, Point initialPoint, Point endingPoint, int widthImage, int heightImage)
        {
            ExclusionZone = exclusionZone;
            InitialPoint  = initialPoint;
            EndingPoint   = endingPoint;
            WidthImage    = widthImage;
            HeightImage   = heightImage;
        }

        #endregion

        #region Méthodes Publiques

        /// <summary>
        /// Translates the rectangle without changing its size. The top-left is clamped at 0 first;
        /// then, if the right or bottom edge passes the image size, the rectangle is shifted back.
        /// Example: image 640 wide, X 600, Width 70, change +20 gives x 620 and right 690; 690 &gt;
        /// 640, so right becomes 640 and x becomes 570.
        /// </summary>
        public void Move(double horizontalChange, double verticalChange)
        {
            double x      = (X + horizontalChange) >= 0 ? X + horizontalChange : 0;
            double y      = (Y + verticalChange)   >= 0 ? Y + verticalChange   : 0;
            double width  = Width;
            double height = Height;
            double right  = x + width;
            double bottom = y + height;

            if (right > WidthImage)
            {
                right = WidthImage;
                x = right - width;
            }

            if (bottom > HeightImage)
            {
                bottom = HeightImage;
                y = bottom - height;
            }

            // InitialPoint is set first while the old EndingPoint is still in place, so the Width
            // and Height notifications raised here briefly show a different size until EndingPoint
            // is set.
            InitialPoint = new Point(x, y);
            EndingPoint  = new Point(right, bottom);
        }

        /// <summary>
        /// Moves one vertical edge and one horizontal edge, chosen by the alignments. The vertical
        /// edge is handled first and the horizontal one second, each reading the size as updated so
        /// far. Alignments other than Top/Bottom or Left/Right leave that axis unchanged.
        /// </summary>
        public void Resize(HorizontalAlignment horizontalAlignment, double horizontalChange, VerticalAlignment verticalAlignment, double verticalChange)
        {
            double x;
            double y;

            switch (verticalAlignment)
            {
                case VerticalAlignment.Top:
                    // A positive change moves the top edge down, and capping it at Height minus 30
                    // stops the zone getting shorter than 30. Example: Height 70 with change +50
                    // gives min(50, 40) = 40, leaving Height 30. Upward moves are clamped at 0.
                    y = Math.Min(verticalChange, Height - MINIMUM_HEIGHT);
                    y = Y + y;
                    double top = y >= 0 ? y : 0;
                    InitialPoint = new Point(InitialPoint.X, top);
                    break;

                case VerticalAlignment.Bottom:
                    // The change is negated because dragging the bottom edge down (a positive
                    // change) must enlarge the zone. The same cap keeps Height at least 30: Height
                    // 70 with change -60 gives min(60, 40) = 40, so the bottom rises by 40. The
                    // new bottom is clamped to HeightImage.
                    y = Math.Min(-verticalChange, Height - MINIMUM_HEIGHT);
                    double bottom = EndingPoint.Y - y;
                    if (bottom > HeightImage)
                    {
                        bottom = HeightImage;
                    }
                    EndingPoint = new Point(EndingPoint.X, bottom);
                    break;
            }

            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    // Same rule as the Top case, applied to the left edge with MINIMUM_WIDTH and a
                    // lower clamp at 0.
                    x = Math.Min(horizontalChange, Width - MINIMUM_WIDTH);
                    x = X + x;
                    double left = x >= 0 ? x : 0;
                    InitialPoint = new Point(left, InitialPoint.Y);
                    break;

                case HorizontalAlignment.Right:
                    // Same rule as the Bottom case, applied to the right edge with MINIMUM_WIDTH
                    // and an upper clamp at WidthImage.
                    x = Math.Min(-horizontalChange, Width - MINIMUM_WIDTH);
                    double right = EndingPoint.X - x;
                    if (right > WidthImage)
                    {
                        right = WidthImage;
                    }
                    EndingPoint = new Point(right, EndingPoint.Y);
                    break;
            }
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Only publishes the zone identifier; the subscriber decides what to remove, so this
        /// instance never touches the collection it belongs to.
        /// </summary>
        private void OnDeleteExclusionZoneCommand()
        {
            EventAggregator.GetEvent<ExclusionZoneToDeleteEvent>().Publish(ExclusionZone);
        }

        #endregion
    }
}
