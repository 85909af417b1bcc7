/*
 * Placeholder for issue 3's IVersion (Launcher/Core/IVersion.cs), which IPatchSettings names:
 * delete this file when that one joins the build.
 */
namespace Launcher.Core
{
    public interface IVersion
    {
    }
}
