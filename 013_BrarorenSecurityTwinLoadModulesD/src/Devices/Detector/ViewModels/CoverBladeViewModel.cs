using System.Windows;
using System.Windows.Media;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Enums;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    /// <summary>
    /// Class representing a cover blade, filter or approach
    /// </summary>
    public class CoverBladeViewModel
    {
        #region Properties

        /// <summary>
        /// Unscaled width in shape units; every public size multiplies it by m_scale when read.
        /// </summary>
        private double m_Width;

        /// <summary>
        /// Configuration Id
        /// </summary>
        public byte Id { get; set; }

        /// <summary>
        /// Type of the cover blade
        /// </summary>
        public CoverBladeType Type
        {
            // Relies on the configuration Id matching the numeric values of CoverBladeType; an Id
            // outside the enum still casts, and such a blade gets width 0 and start point (0,0).
            get { return (CoverBladeType) Id; }
        }

        /// <summary>
        /// Text des filtres, approches et cache
        /// </summary>
        public string Name { get; set; }
        

        /// <summary>
        /// Flag of whether the cover blade is selected or not
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Selected font size
        /// </summary>
        public double FontSize
        {
            get { return FONT_SIZE*m_scale; }
        }

        /// <summary>
        /// Width of the cover blade
        /// </summary>
        public double Width
        {
            get { return m_Width*m_scale; }
        }

        /// <summary>
        /// Height of the cover blade
        /// </summary>
        public double Height
        {
            get { return m_scale*HEIGHT; }
        }

        /// <summary>
        /// Start point of the cover blade
        /// </summary>
        public Point StartPoint { get; set; }

        /// <summary>
        /// Collection of points forming the cover blade representation
        /// </summary>
        public PointCollection BladePoints { get; set; }

        /// <summary>
        /// Margin of the cover blade in its parent
        /// </summary>
        public Thickness Margin
        {
            // Left margin uses the unscaled start X times the scale; with scale 0.5 and Type3 (X
            // 250) the left margin is 125.
            get { return new Thickness(StartPoint.X*m_scale, 70 * m_scale, 0, 60 * m_scale); }
        }

        /// <summary>
        /// Must be set before InitWidth and InitBladePoints run, because the blade points are
        /// scaled once when they are generated.
        /// </summary>
        private double m_scale = 1.0;

        /// <summary>
        /// Unscaled height of the blade body; the bottom of the shape is StartPoint.Y + HEIGHT, so
        /// 60 + 330 = 390 for every type.
        /// </summary>
        protected const int HEIGHT = 330;

        /// <summary>
        /// Y coordinate of the top fixation point
        /// </summary>
        protected const int TOP_FIXATION_Y = 30;

        /// <summary>
        /// Y coordinate of the bottom fixation point
        /// </summary>
        protected const int BOTTOM_FIXATION_Y = 430;

        /// <summary>
        /// Thickness of the top fixation point
        /// </summary>
        protected const double TOP_THICKNESS = 10;

        /// <summary>
        /// Thickness of the bottom fixation point
        /// </summary>
        protected const double BOTTOM_THICKNESS = 20;

        /// <summary>
        /// Font size
        /// </summary>
        protected const double FONT_SIZE = 40;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the Model
        /// </summary>
        /// <param name="id">Cover blade id</param>
        /// <param name="name">Cover blade name</param>
        /// <param name="isSelected">Flag of whether the cover blade is selected</param>
        /// <param name="scale">Scale factor of the representation</param>
        public CoverBladeViewModel(byte id, string name, bool isSelected, double scale)
        {
            Id = id;
            Name = name;
            IsSelected = isSelected;
            // Order matters: the scale and the width must be set before the points are built,
            // since GenerateBladePoints reads both.
            m_scale = scale;
            m_Width = InitWidth();
            BladePoints = InitBladePoints();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calculates the initial width when the model is created.
        /// </summary>
        private double InitWidth()
        {
            // Unscaled widths: Type1/Type8 are 90, Type2/Type7 are 50, Type3 to Type6 are 40
            // (FONT_SIZE), and any other value is 0.
            if (Type == CoverBladeType.Type1 || Type == CoverBladeType.Type8)
            {
                return 90;
            }
            if(Type == CoverBladeType.Type2 || Type == CoverBladeType.Type7)
            {
                return 50;
            }
            if (Type == CoverBladeType.Type3 || Type == CoverBladeType.Type4 || Type == CoverBladeType.Type5 || Type == CoverBladeType.Type6)
            {
                return FONT_SIZE;
            }

            return 0;
        }

        /// <summary>
        /// Calculates points to represent the cover blade. It depends on the size of the text inside the cover blade.
        /// </summary>
        /// <returns>COllection of points which represent the cover blade</returns>
        private PointCollection InitBladePoints()
        {
            //Compute the start point of the cover blade
            StartPoint = new Point(0, 0);
            // Start X per type sets the blade's left edge in unscaled units; all blades share Y =
            // 60, so their tops line up.
            switch (Type)
            {
                case CoverBladeType.Type1:
                    StartPoint = new Point(90, 60);
                    break;
                case CoverBladeType.Type2:
                    StartPoint = new Point(190, 60);
                    break;
                case CoverBladeType.Type3:
                    StartPoint = new Point(250, 60);
                    break;
                case CoverBladeType.Type4:
                    StartPoint = new Point(300, 60);
                    break;
                case CoverBladeType.Type5:
                    StartPoint = new Point(350, 60);
                    break;
                case CoverBladeType.Type6:
                    StartPoint = new Point(400, 60);
                    break;
                case CoverBladeType.Type7:
                    StartPoint = new Point(450, 60);
                    break;
                case CoverBladeType.Type8:
                    StartPoint = new Point(510, 60);
                    break;
            }

            return GenerateBladePoints();
        }

        /// <summary>
        /// Generates the points of the cover blade representation
        /// </summary>
        /// <returns>Scaled points of the cover blade shape</returns>
        private PointCollection GenerateBladePoints()
        {
            //Attach coordinates
            var topSecondAttach = StartPoint.X + m_Width / 3.0;
            // The two top hooks sit at one third and two thirds of the width; for width 90 at X 90
            // they fall at X 120 and X 150.
            var topThirdAttach = StartPoint.X + 2 * (m_Width / 3.0);

            //Compute the position of the attach for the bottom attach point
            var bottomAttach = StartPoint.X + m_Width / 2.0;

            //Create points for the shape of the cover blade
            var points = new PointCollection(new[]
            {
                //Start
                new Point(StartPoint.X, StartPoint.Y),
                //Top part
                new Point(topSecondAttach - 5, StartPoint.Y),
                new Point(topSecondAttach, TOP_FIXATION_Y),
                new Point(topSecondAttach + 5, StartPoint.Y),
                new Point(topThirdAttach - 5, StartPoint.Y),
                new Point(topThirdAttach, TOP_FIXATION_Y),
                new Point(topThirdAttach + 5, StartPoint.Y),
                new Point(StartPoint.X + m_Width, StartPoint.Y),
                //Front part
                new Point(StartPoint.X + m_Width, StartPoint.Y + HEIGHT),
                //Bottom part
                new Point(bottomAttach - TOP_THICKNESS, StartPoint.Y + HEIGHT),
                new Point(bottomAttach, BOTTOM_FIXATION_Y),
                new Point(bottomAttach + TOP_THICKNESS, StartPoint.Y + HEIGHT),
                //Back
                new Point(StartPoint.X, StartPoint.Y + HEIGHT),
                new Point(StartPoint.X, StartPoint.Y)
            });

            // Shape coordinates are built unscaled and scaled here once; with scale 0.5 the bottom
            // fixation Y 430 becomes 215.
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X * m_scale, points[i].Y * m_scale);
            }

            //Return the points
            return points;
        }

        #endregion
    }
}
