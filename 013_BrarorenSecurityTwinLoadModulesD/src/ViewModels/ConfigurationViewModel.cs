/*
 * A view model whose constructor and OnNavigatedTo do nothing and which accepts every navigation
 * request. Under Prism region navigation, the existing instance is therefore reused each time this
 * view is requested, and it holds no state of its own.
 */
using System.Windows;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;

using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Infrastructure;
using Braroren.Security.TwinLoad.Controls;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Models;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    public class ConfigurationViewModel : BrarorenViewModelBase
    {
        public ConfigurationViewModel()
        {
          
        }



        /// <summary>
        /// Check if the view model is a target for the navigation request
        /// See : http://compositewpf.codeplex.com/discussions/263702
        /// </summary>
        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true whatever the parameters means one instance serves every navigation to
            // this view instead of a new one being created.
            return true;
        }

        /// <summary>
        /// Navigation parameters are ignored and nothing is loaded here.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
           
        }
    }
}
