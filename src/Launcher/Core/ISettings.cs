/*
 * Base of the settings interfaces such as IPatchSettings; it declares no members of its own.
 */
namespace Launcher.Core
{
    public interface ISettings
    {
    }
}
