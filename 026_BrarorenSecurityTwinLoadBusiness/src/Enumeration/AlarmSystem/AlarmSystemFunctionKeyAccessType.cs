/*
 * Enumerates two function key access types: Direct is 0 and Coded is 1.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem
{
    public enum AlarmSystemFunctionKeyAccessType
    {
        Direct,
        Coded
    }
}
