/*
 * Declares a login controller interface that has no members.
 */
namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface ILoginController
    {
    }
}
