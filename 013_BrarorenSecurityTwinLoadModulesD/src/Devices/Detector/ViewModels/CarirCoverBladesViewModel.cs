using System.Windows.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;

using Microsoft.Practices.Prism.Commands;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    /// <summary>
    /// ViewModel for use cases where a detector doesn't allow the removal of snapshot codes in read mode (only in Compact Mode using Invent Versions >= 2.8.0)<br/>
    /// Allow the user to select which cover blades will get removed by the snapshot command
    /// </summary>
    public class CarirCoverBladesViewModel : BrarorenViewModelBase
    {
        #region Constants

        /// <summary>
        /// Width of the drawing in pixels
        /// </summary>
        protected const double DRAWING_WIDTH = 690f;

        /// <summary>
        /// Height of the drawing in pixels
        /// </summary>
        protected const double DRAWING_HEIGHT = 450f;

        /// <summary>
        /// Width of the drawing margin in pixels
        /// </summary>
        protected const double DRAWING_MARGIN_WIDTH = 80f;

        /// <summary>
        /// Height of the drawing margin in pixels
        /// </summary>
        protected const double DRAWING_MARGIN_HEIGHT = 40f;

        #endregion Constants

        #region Private members

        private ObservableCollection<CoverBladeViewModel> m_CoverBlades;

        /// <summary>
        /// Close Command
        /// </summary>
        protected DelegateCommand m_CloseCommand;

        /// <summary>
        /// Points of the left hook
        /// </summary>
        protected PointCollection m_leftHook;

        /// <summary>
        /// Points of the left clip
        /// </summary>
        protected PointCollection m_leftClip;

        /// <summary>
        /// Points of the right hook
        /// </summary>
        protected PointCollection m_rightHook;

        /// <summary>
        /// Points of the right clip
        /// </summary>
        protected PointCollection m_rightClip;

        /// <summary>
        /// Scale of the view. Must not be bigger than 1. This is used to reduce the sizes of the drawing in order to fit the different panels that will show the drawing.
        /// </summary>
        protected double m_scale = 1f;

        #endregion //Private members

        #region Constructor

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="coverBlades"></param>
        public CarirCoverBladesViewModel(ObservableCollection<CoverBladeViewModel> coverBlades, double scale)
        {
            CoverBlades = coverBlades;

            // The scale is kept at or below 1 so the drawing fits the panels that show it. It is
            // applied to every coordinate that the bound properties return.
            m_scale = scale;

            // This must come after m_scale is set, because the clip points are scaled once here
            // and are not recomputed if the scale changes.
            GenerateClipsPoints();
        }

        #endregion //Constructor

        #region Public members

        /// <summary>
        /// Label for the blades to remove 
        /// </summary>
        public string BladesToRemoveLabel
        {
            // The label is rebuilt on every read, so it reflects the blades' current IsSelected
            // values.
            get { return GenerateBladesToRemoveLabel(); }
        }

        /// <summary>
        /// Label for the blades to keep
        /// </summary>
        public string BladesToKeepLabel
        {
            get { return GenerateBladesToKeepLabel(); }
        }

        /// <summary>
        /// List of blades
        /// </summary>
        public ObservableCollection<CoverBladeViewModel> CoverBlades
        {
            get
            {
                return m_CoverBlades;
            }
            set
            {
                // The event is raised only when a different collection instance is assigned, not
                // when items inside it change.
                if (!Object.Equals(value, m_CoverBlades))
                {
                    m_CoverBlades = value;
                
                    //Raise event associated to the property
                    RaisePropertyChanged(() => CoverBlades);
                }
            }
        }

        /// <summary>
        /// width of the drawing in pixels
        /// </summary>
        public double DrawingWidth
        {
            // Every size is the fixed design size times m_scale. At scale 0.5 this gives 345 x
            // 225.
            get { return CarirCoverBladesViewModel.DRAWING_WIDTH * m_scale; }
        }

        /// <summary>
        /// height of the drawing in pixels
        /// </summary>
        public double DrawingHeight
        {
            get { return CarirCoverBladesViewModel.DRAWING_HEIGHT * m_scale; }
        }

        /// <summary>
        /// Position on the Y axis of the bottom of the VC_B
        /// </summary>
        public double BottomPositionY
        {
            get
            {
                // This is the Y of the inner border's bottom edge. At scale 1 it is 450 - 40 =
                // 410.
                return (CarirCoverBladesViewModel.DRAWING_HEIGHT - CarirCoverBladesViewModel.DRAWING_MARGIN_HEIGHT) * m_scale;
            }
        }

        /// <summary>
        /// Rectangle surrounding the pane
        /// </summary>
        public PointCollection OuterBorder
        {
            get
            {
                // The first point is repeated at the end so the polyline closes the rectangle.
                return new PointCollection
                {
                    new Point(0, 0), //assuming the origin (0,0) is at the top-left corner of the pane
                    new Point(DrawingWidth, 0),
                    new Point(DrawingWidth, DrawingHeight),
                    new Point(0, DrawingHeight),
                    new Point(0, 0)
                };
            }
        }

        /// <summary>
        /// Rectangle representing the safety space of the pane
        /// </summary>
        public PointCollection InnerBorder
        {
            get
            {
                // The inner rectangle is inset by the margins on all sides. At scale 1 its corners
                // are (80, 40) and (610, 410).
                return new PointCollection
                {
                    new Point(DRAWING_MARGIN_WIDTH * m_scale, DRAWING_MARGIN_HEIGHT * m_scale),
                    new Point((DRAWING_WIDTH - DRAWING_MARGIN_WIDTH) * m_scale, DRAWING_MARGIN_HEIGHT * m_scale),
                    new Point((DRAWING_WIDTH - DRAWING_MARGIN_WIDTH) * m_scale, (DRAWING_HEIGHT - DRAWING_MARGIN_HEIGHT) * m_scale),
                    new Point(DRAWING_MARGIN_WIDTH * m_scale, (DRAWING_HEIGHT - DRAWING_MARGIN_HEIGHT) * m_scale),
                    new Point(DRAWING_MARGIN_WIDTH * m_scale, DRAWING_MARGIN_HEIGHT * m_scale)
                };
            }
        }

        /// <summary>
        /// First point on the left
        /// </summary>
        public PointCollection LeftHook
        {
            get { return m_leftHook; }
        }

        /// <summary>
        /// Second point on the left
        /// </summary>
        public PointCollection LeftClip
        {
            get { return m_leftClip; }
        }

        /// <summary>
        /// First point on the right
        /// </summary>
        public PointCollection RightHook
        {
            get { return m_rightHook; }
        }

        /// <summary>
        /// Second point on the right
        /// </summary>
        public PointCollection RightClip
        {
            get { return m_rightClip; }
        }

        /// <summary>
        /// close command
        /// </summary>
        public DelegateCommand CloseCommand
        {
            get
            {
                // The command is created lazily and then reused, so bindings always get the same
                // instance.
                if (m_CloseCommand == null)
                {
                    m_CloseCommand = new DelegateCommand(OnClose);
                }
                return m_CloseCommand;
            }
        }

        #endregion //Public members

        #region Private/Protected methods

        /// <summary>
        /// Generate the Blade to remove label
        /// </summary>
        private string GenerateBladesToRemoveLabel()
        {
            // Unselected blades are the ones listed as removed, so IsSelected means keep. The
            // result is the Ids joined with ", ", for example "1, 3, 4". If no blade matches, the
            // placeholder gets an empty string.
            string bladesToRemoveIds = m_CoverBlades.Where(blade => !blade.IsSelected).ToList().Aggregate(string.Empty, (current, blade) => current == string.Empty ? blade.Id.ToString(CultureInfo.InvariantCulture) : string.Format("{0}, {1}", current, blade.Id.ToString(CultureInfo.InvariantCulture)));
      
            return string.Format(LocalizationStrings.CoverBladesToRemove, bladesToRemoveIds);
        }

        /// <summary>
        /// Generate the Blade to keep label
        /// </summary>
        private string GenerateBladesToKeepLabel()
        {
            // This is the complement of the remove label, so every blade appears in exactly one of
            // the two labels.
            string bladesToRemoveIds = m_CoverBlades.Where(blade => blade.IsSelected).ToList().Aggregate(string.Empty, (current, blade) => current == string.Empty ? blade.Id.ToString(CultureInfo.InvariantCulture) : string.Format("{0}, {1}", current, blade.Id.ToString(CultureInfo.InvariantCulture)));

            return string.Format(LocalizationStrings.CoverBladesToKeep, bladesToRemoveIds);
        }

        /// <summary>
        /// Generate the position for clips.
        /// </summary>
        public void GenerateClipsPoints()
        {
            // These coordinates are in unscaled drawing units of the 690 x 450 drawing. They are
            // multiplied by m_scale below, so at scale 0.5 the hook spans X 2.5 to 9.5.
            double pane_left_inner = 5;
            double clip_left_inner = 19;
            double clip_left_outer = 36;
            double pane_top_inner = 203;
            double pane_bottom_inner = 247;

            PointCollection coordinatesLeftHook = new PointCollection
            {
                new Point(pane_left_inner, pane_top_inner),
                new Point(pane_left_inner, pane_bottom_inner),
                new Point(clip_left_inner, pane_bottom_inner),
                new Point(clip_left_inner, pane_top_inner),
                new Point(pane_left_inner, pane_top_inner)
            };

            m_leftHook = new PointCollection();
            foreach (Point p in coordinatesLeftHook)
            {
                m_leftHook.Add(new Point(p.X * m_scale, p.Y * m_scale));
            }

            // Starting the clip one unit right of the hook's inner edge leaves a visible gap
            // between hook and clip. Because this variable is reused, the left clip spans X 20 to
            // 36, not 19 to 36.
            clip_left_inner += 1f;
            PointCollection coordinatesLeftClip = new PointCollection
            {
                new Point(clip_left_inner, pane_top_inner-2f), //+2 and -2 pixels
                new Point(clip_left_inner, pane_bottom_inner+2f),
                new Point(clip_left_outer, pane_bottom_inner+2f),
                new Point(clip_left_outer, pane_top_inner-2f),
                new Point(clip_left_inner, pane_top_inner-2f)
            };

            m_leftClip = new PointCollection();
            foreach (Point p in coordinatesLeftClip)
            {
                m_leftClip.Add(new Point(p.X * m_scale, p.Y * m_scale));
            }

            m_rightHook = new PointCollection();
            // This must run after m_leftHook and m_leftClip are filled, because the right side is
            // derived from them.
            foreach (Point p in m_leftHook)
            {
                // Right-side shapes are the left ones turned 180 degrees about the drawing centre
                // (both X and Y flipped), not mirrored. They use points that are already scaled,
                // so they subtract from the scaled size: at scale 1 the hook corner (5, 203)
                // becomes (685, 247).
                m_rightHook.Add(new Point(this.DrawingWidth-p.X, this.DrawingHeight-p.Y));
            }

            m_rightClip = new PointCollection();
            foreach (Point p in m_leftClip)
            {
                m_rightClip.Add(new Point(this.DrawingWidth - p.X, this.DrawingHeight - p.Y));
            }
        }

        /// <summary>
        /// perform clean up operations
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // delete lists content.
            if (m_CoverBlades != null)
            {
                // The collection was passed in by the caller, so clearing it also empties the
                // caller's collection. After this, the label properties have no list to read.
                m_CoverBlades.Clear();
                m_CoverBlades = null;
            }
        }

        /// <summary>
        /// Close command to allow user to close the view
        /// </summary>
        private void OnClose()
        {
            // set dialog result and close
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Close);
        }

        #endregion // Private/Protected methods
    }
}
