// Stand-in for Unity 2 (Microsoft.Practices.Unity.InjectionMember): the program only passes empty
// arrays of it to RegisterType.
namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// Extra injection settings of a registration.
    /// </summary>
    public abstract class InjectionMember
    {
    }
}
