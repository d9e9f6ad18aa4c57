using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media.Imaging;

using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;

using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels
{
    public class CameraPreviewViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Refresh interval in milliseconds, so one snapshot request is started every second.
        /// </summary>
        private const int SET_IMAGE_FROM_STREAM_TIMER = 1000;
        private readonly ICameraCommunicationService m_CameraCommunicationService;
        private string m_cameraIpaddress;
        private string m_cameraStillImageUrl;
        private string m_cameraLogin;
        private string m_cameraPassword;
        private BitmapImage m_StreamImageSource;
        private bool m_StreamResponse;
        private System.Timers.Timer m_Time;

        /// <summary>
        /// Gets or sets the stream image source.
        /// </summary>
        /// <value>
        /// The stream image source.
        /// </value>
        public BitmapImage StreamImageSource
        {
            get { return m_StreamImageSource; }
            set
            {
                // The change notification is raised only when the value actually changes.
                if (!Equals(value, m_StreamImageSource))
                {
                    m_StreamImageSource = value;
                    RaisePropertyChanged(() => StreamImageSource);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [stream response] is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stream response]; otherwise, <c>false</c>.
        /// </value>
        public bool StreamResponse
        {
            get { return m_StreamResponse; }
            set
            {
                if (value != m_StreamResponse)
                {
                    m_StreamResponse = value;
                    RaisePropertyChanged(() => StreamResponse);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraPreviewViewModel"/> class.
        /// </summary>
        public CameraPreviewViewModel(ICameraCommunicationService cameraCommunicationService)
        {
            if (cameraCommunicationService == null)
            {
                var errorMessage = GetType().Name + " - Constructor - The parameter 'cameraCommunicationService' is null.";
                Logger.Log(errorMessage, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("cameraCommunicationService", errorMessage);
            }
            this.m_CameraCommunicationService = cameraCommunicationService;
        }

        /// <summary>
        /// Received when framework has navigated to this instance of this view/viewmodel.
        /// </summary>
        /// <param name="navigationContext"></param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            //get passed in Parameters from IP and ImageURL
            if (navigationContext != null)
            {
                // Missing parameters come back as null; only a null still-image URL stops
                // refreshing.
                m_cameraIpaddress = navigationContext.Parameters["cameraipaddress"];
                m_cameraStillImageUrl = navigationContext.Parameters["camerastillimageurl"];
                m_cameraLogin = navigationContext.Parameters["cameralogin"];
                m_cameraPassword = navigationContext.Parameters["camerapassword"];
            }
            //check if camera stream is reachable and call getImageFromCamera / setStreamResponse
            if (m_cameraStillImageUrl!=null)
            {
                // The first snapshot is fetched right away so the preview does not stay blank
                // until the first timer tick one second later.
                ThreadingHelper.ExecuteAsyncAction(SetImageFromStream, null);
            
                //Timer to reload camera image source
                m_Time = new System.Timers.Timer(SET_IMAGE_FROM_STREAM_TIMER);
                // Hook up the Elapsed event for the timer. 
                m_Time.Elapsed += SetImageFromStream_Elapsed;
                m_Time.Start();
            }
        }

        /// <summary>
        /// Popup is closing
        /// </summary>
        public override void PopupClosing()
        {
            CancelSetImageFromStream();
        }

        private void CancelSetImageFromStream()
        {
            if (m_Time != null)
            {
                // After Close, the timer raises no further ticks, but fetches already started can
                // still finish and update the image.
                m_Time.Close();
                m_Time.Dispose();
            }
            // Clearing the field makes a second call, such as Cleanup after PopupClosing, do
            // nothing.
            m_Time = null;
        }

        private void SetImageFromStream_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Each tick starts its own background fetch and does not wait for the previous one, so
            // a camera slower than one second can have several requests in flight, and a late
            // response may replace a newer image.
            ThreadingHelper.ExecuteAsyncAction(SetImageFromStream, null);
        }

        /// <summary>
        /// Sets the image from stream.
        /// </summary>
        private void SetImageFromStream()
        {
            var img = m_CameraCommunicationService.GetImageFromCamera(m_cameraIpaddress, m_cameraStillImageUrl, m_cameraLogin, m_cameraPassword);
            if (img!=null)
            {
                // Freezing makes the bitmap usable from the UI thread even though it was created
                // on a worker thread; without it, binding the image would throw a cross-thread
                // exception.
                img.Freeze();
                if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    // BeginInvoke posts the update and returns without waiting, so a slow UI
                    // thread never blocks the worker that fetched the snapshot.
                    Application.Current.Dispatcher.BeginInvoke(
                        new Action(
                            () =>
                            {
                                //check if source is reachable
                                StreamResponse = true;
                                StreamImageSource = img;
                            }));
                }
            }
            else if (Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => StreamResponse = false));
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            //close timer
            CancelSetImageFromStream();
        }
    }
}
