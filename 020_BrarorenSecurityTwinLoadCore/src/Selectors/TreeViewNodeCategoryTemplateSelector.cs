/*
 * Picks the WPF data template for each tree-view node from the node's category. Only items of type
 * HierarchicalNavigationLink are matched, each getting the template property for its Category.
 * Other items, and categories whose template property was never set, fall back to DefaultTemplate
 * and then to the base selector. All template properties are assigned by whoever creates the
 * selector.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.ViewModels.TreeView;
using Braroren.Security.TwinLoad.Infrastructure.Enums;

namespace Braroren.Security.TwinLoad.Core.Selectors
{
  public class TreeViewNodeCategoryTemplateSelector : DataTemplateSelector
  {
    public DataTemplate AlarmSystemsTemplate { get; set; }
    public DataTemplate CommandsTemplate { get; set; }
    public DataTemplate InstallationsTemplate { get; set; }
    public DataTemplate DetectorsTemplate { get; set; }
    public DataTemplate AlarmsTemplate { get; set; }
    public DataTemplate TransmittorsTemplate { get; set; }
    public DataTemplate TransmittorTemplate { get; set; }
    public DataTemplate CamerasTemplate { get; set; }
    public DataTemplate GenericTransceiversTemplate { get; set; }
    public DataTemplate DefaultTemplate { get; set; }
    public DataTemplate CommandReceptorsTemplate { get; set; }
    public DataTemplate SystemRelaysTemplate { get; set; }
    public DataTemplate LightCommandTemplate { get; set; }
    public DataTemplate RelayCommandTemplate { get; set; }

    /// <summary>
    /// For example, a link whose Category is VisualOutputCommand gets RelayCommandTemplate; a plain
    /// string item skips the switch and gets DefaultTemplate.
    /// </summary>
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      var hierarchicalNavigationLink = item as HierarchicalNavigationLink;

      DataTemplate template = null;

      // Items that are not navigation links leave template null and are handled by the fallback
      // below.
      if (hierarchicalNavigationLink != null)
      {
        switch (hierarchicalNavigationLink.Category)
        {
          case TreeViewNodeCategory.AlarmSystem:
            template = AlarmSystemsTemplate;
            break;
          case TreeViewNodeCategory.Commands:
            template = CommandsTemplate;
            break;
          case TreeViewNodeCategory.Installation:
            template = InstallationsTemplate;
            break;
          case TreeViewNodeCategory.Detectors:
            template = DetectorsTemplate;
            break;
          // Sirens nodes are shown with AlarmsTemplate.
          case TreeViewNodeCategory.Sirens:
            template = AlarmsTemplate;
            break;
          case TreeViewNodeCategory.Cameras:
            template = CamerasTemplate;
            break;
          case TreeViewNodeCategory.GenericTransceivers:
            template = GenericTransceiversTemplate;
            break;
          case TreeViewNodeCategory.Transmittors:
            template = TransmittorsTemplate;
            break;
          case TreeViewNodeCategory.Transmittor:
            template = TransmittorTemplate;
            break;
          case TreeViewNodeCategory.ReceptorCommand:
            template = CommandReceptorsTemplate;
            break;
          case TreeViewNodeCategory.SystemRelays:
            template = SystemRelaysTemplate;
            break;
          case TreeViewNodeCategory.LightReceptorCommand:
            template = LightCommandTemplate;
            break;
          case TreeViewNodeCategory.RelayCommand:
            template = RelayCommandTemplate;
            break;
          // Auxiliary, audio and visual output commands reuse RelayCommandTemplate, so a change to
          // that template affects all four of these command categories.
          case TreeViewNodeCategory.AuxiliaryOutputCommand:
            template = RelayCommandTemplate;
            break;
          case TreeViewNodeCategory.AudioOutputCommand:
            template = RelayCommandTemplate;
            break;
          case TreeViewNodeCategory.VisualOutputCommand:
            template = RelayCommandTemplate;
            break;
          default:
            template = DefaultTemplate;
            break;
        }
      }

      // This null check catches both a non-link item and a category whose template property is
      // unset.
      if (template != null)
      {
        return template;
      }

      // If DefaultTemplate is also unset, the base implementation decides, which lets WPF fall
      // back to its own template resolution.
      return DefaultTemplate ?? base.SelectTemplate(item, container);
    }
  }
}
