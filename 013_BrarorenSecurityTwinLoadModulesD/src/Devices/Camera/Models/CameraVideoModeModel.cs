using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Models
{
    /// <summary>Class CameraVideoModeModel - Data Model</summary>
    public class CameraVideoModeModel : BrarorenViewModelBase
    {
        #region Field

        /// <summary>The video mode.</summary>
        private AlarmSystemVideoMode m_VideoMode;

        /// <summary>The name.</summary>
        private string m_Name;

        #endregion

        #region Public Properties

        /// <summary>Gets the video mode.</summary>
        public AlarmSystemVideoMode VideoMode
        {
            // The video mode is fixed at construction, so only Name raises change notifications.
            get
            {
                return m_VideoMode;
            }
        }

        /// <summary>Gets or sets the name.</summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                if (m_Name != value)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => this.Name);
                }
            }
        }

        #endregion
       
        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="CameraVideoModeModel" /> class.</summary>
        /// <param name="videoMode">The video mode.</param>
        /// <param name="name">The name.</param>
        public CameraVideoModeModel(AlarmSystemVideoMode videoMode, string name)
        {
            // The field is set directly because VideoMode has no setter.
            m_VideoMode = videoMode;
            this.Name = name;
        }

        #endregion
    }
}
