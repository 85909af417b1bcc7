/*
 * Stand-in for the game's patch server: serves the files of one folder over HTTP on 127.0.0.1,
 * with byte ranges (206 Partial Content), as the launcher's downloaders ask for them.
 * Arguments: --port N --root DIR (or the two values alone, port first).
 */
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.FileProviders;

namespace PatchServer
{
    public static class Server
    {
        public static void Main(string[] args)
        {
            Start(args).WaitForShutdown();
        }

        public static WebApplication Start(string[] args)
        {
            string port = Argument(args, "--port", 0);
            string root = Path.GetFullPath(Argument(args, "--root", 1));

            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            var app = builder.Build();

            var types = new FileExtensionContentTypeProvider();
            types.Mappings[".json"] = "application/json";
            app.UseStaticFiles(new StaticFileOptions
            {
                FileProvider = new PhysicalFileProvider(root),
                ServeUnknownFileTypes = true,
                ContentTypeProvider = types
            });
            app.Start();
            return app;
        }

        private static string Argument(string[] args, string name, int position)
        {
            int i = Array.IndexOf(args, name);
            return i >= 0 ? args[i + 1] : args[position];
        }
    }
}
