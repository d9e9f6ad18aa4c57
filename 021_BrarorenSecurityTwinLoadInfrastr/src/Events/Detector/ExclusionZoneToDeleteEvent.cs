using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events.Detector
{
    /// <summary>
    /// Asks to delete an exclusion zone of a detector snapshot.
    /// </summary>
    public class ExclusionZoneToDeleteEvent : CompositePresentationEvent<DetectorExclusionZone>
    {
    }
}
