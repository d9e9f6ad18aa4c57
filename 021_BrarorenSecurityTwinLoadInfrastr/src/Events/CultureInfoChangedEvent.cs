using System.Globalization;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// The language of the program changed; the payload is the new culture.
    /// </summary>
    public class CultureInfoChangedEvent : CompositePresentationEvent<CultureInfo>
    {
    }
}
