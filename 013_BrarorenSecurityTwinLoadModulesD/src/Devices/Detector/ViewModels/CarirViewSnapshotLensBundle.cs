using System.Windows;
using System.Windows.Media;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    /// <summary>
    /// One highlighted zone drawn over a camera snapshot, kept as an initial and an ending point;
    /// X, Y, Width and Height are derived from those two points.
    /// </summary>
    public class CarirViewSnapshotLensBundle : BrarorenViewModelBase
    {
        private const double OPACITY_COLOR_FILL = 0.5;
        private const double OPACITY_COLOR_FILL_SELECTED = 1.0;

        /// <summary>
        /// Both states use this stroke color; only the fill brush changes on selection.
        /// </summary>
        private static readonly Color m_ColorLensBundle = Color.FromRgb(255, 51, 51);
        private static readonly Color m_ColorLensBundleSelected = Color.FromRgb(211, 211, 211);

        /// <summary>
        /// The brushes are static and shared by every instance, so changing one at runtime would
        /// affect every zone on screen.
        /// </summary>
        private static readonly SolidColorBrush m_ColorFillLensBundle
            = new SolidColorBrush(m_ColorLensBundle) { Opacity = OPACITY_COLOR_FILL };
          
        private static readonly SolidColorBrush m_ColorFillLensBundleSelected
            = new SolidColorBrush(m_ColorLensBundleSelected) { Opacity = OPACITY_COLOR_FILL_SELECTED };

        private Point m_InitialPoint;
        private Point m_EndingPoint;
       
        public bool m_IsSelected;

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public byte Id { get; set; }

        /// <summary>
        /// Gets the text.
        /// </summary>
        public string Text { get; private set; }
        
        /// <summary>
        /// Gets or sets the initial point.
        /// </summary>
        public Point InitialPoint
        {
            get
            {
                return m_InitialPoint;
            }

            set
            {
                // Width and Height depend on InitialPoint, so they are raised along with X and Y.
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
        /// <summary>
        /// Gets or sets the ending point.
        /// </summary>
        public Point EndingPoint
        {
            get
            {
                return m_EndingPoint;
            }

            set
            {
                if (m_EndingPoint != value)
                {
                    // X and Y depend only on InitialPoint, so they are not raised here.
                    m_EndingPoint = value;
                    RaisePropertyChanged(() => EndingPoint);
                    RaisePropertyChanged(() => Width);
                    RaisePropertyChanged(() => Height);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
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
                    // The colors are switched before IsSelected is raised, so a handler for
                    // IsSelected already sees the new brush.
                    SwitchLensBundleColors(value);
                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        public double Width
        {
            get
            {
                // This goes negative when the ending point lies left of the initial point; nothing
                // here orders the two points. Example: initial (40, 10) and ending (30, 50) give a
                // Width of -10 and a Height of 40.
                return EndingPoint.X - InitialPoint.X;
            }
        }

        /// <summary>
        /// Gets the height.
        /// </summary>
        public double Height
        {
            get
            {
                return EndingPoint.Y - InitialPoint.Y;
            }
        }

        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        public double X
        {
            get
            {
                return InitialPoint.X;
            }

            set
            {
                // Only the X coordinate is replaced and the ending point is kept, so moving X also
                // changes Width. Example: initial (10, 0), ending (50, 20), X set to 20 gives
                // Width 30.
                if (InitialPoint.X != value)
                {
                    // The InitialPoint setter already raises X, so X is raised a second time here.
                    InitialPoint = new Point(value, InitialPoint.Y);
                    RaisePropertyChanged(() => X);
                }
            }
        }

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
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

        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public Color ForegroundColor { get; private set; }

        /// <summary>
        /// Gets the color fill.
        /// </summary>
        /// <value>
        /// The color fill.
        /// </value>
        public SolidColorBrush BackgroundLensBundle { get; private set; }

        /// <summary>
        /// Gets the width of the image.
        /// </summary>
        /// <value>
        /// The width image.
        /// </value>
        public int WidthImage { get; private set; }

        /// <summary>
        /// Gets the height of the image.
        /// </summary>
        /// <value>
        /// The height image.
        /// </value>
        public int HeightImage { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CarirViewSnapshotLensBundle"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="text">The text.</param>
        /// <param name="initialPoint">The initial point.</param>
        /// <param name="endingPoint">The ending point.</param>
        /// <param name="widthImage">The width image.</param>
        /// <param name="heightImage">The height image.</param>
        public CarirViewSnapshotLensBundle(byte id, string text, Point initialPoint, Point endingPoint, int widthImage, int heightImage)
        {
            Id = id;
            Text = text;

            // During construction these setters raise change notifications before any view is
            // bound.
            InitialPoint = initialPoint;
            EndingPoint = endingPoint;

            WidthImage = widthImage;
            HeightImage = heightImage;

            // This sets the unselected colors. The field m_IsSelected stays false, so the first
            // IsSelected = true is detected as a change.
            SwitchLensBundleColors(false);
        }

        private void SwitchLensBundleColors(bool isSelected)
        {
            if (isSelected)
            {
                ForegroundColor = m_ColorLensBundle;
                BackgroundLensBundle = m_ColorFillLensBundleSelected;
            }
            else
            {
                ForegroundColor = m_ColorLensBundle;
                BackgroundLensBundle = m_ColorFillLensBundle;
            }

            RaisePropertyChanged(() => ForegroundColor);
            RaisePropertyChanged(() => BackgroundLensBundle);
        }
    }
}
