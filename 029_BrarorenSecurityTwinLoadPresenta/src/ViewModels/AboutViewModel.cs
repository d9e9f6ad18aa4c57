/*
 * Exposes two read-only values for binding: the version of the assembly holding this class, read
 * again on each get, and a fixed link string.
 */
using System.Reflection;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels
{
    public class AboutViewModel : BrarorenViewModelBase
    {
        private const string url = "http://www.vendor.example/";

        public string Version
        {
            get
            {
                // GetExecutingAssembly returns this class's assembly, so this reports its version,
                // which may differ from the host application's.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        
        public string Url
        {
            get { return url; }
        }

    }
}
