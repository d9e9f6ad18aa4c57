using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// The identification number of a service code changed (published with null).
    /// </summary>
    public class ServiceCodeIdentificationNumberChangeEvent : CompositePresentationEvent<object>
    {
    }
}
