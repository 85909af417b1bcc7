/*
 * The launcher's downloader: the project's ChunkedDownloader over the context.
 */
namespace Launcher.Core
{
    public class UnityWebDownloader : ChunkedDownloader
    {
        public UnityWebDownloader(IContext context) : base(context)
        {
        }
    }
}
