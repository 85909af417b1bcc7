using System;
using System.IO;
using System.Linq;

using CalviTor.Patch.Core.IO;

namespace CalviTor.Patch.Core
{
    internal sealed partial class UpdatingContext : UpdatingContextBase
    {
        private readonly DebugLogger Logger;
        private readonly BinaryReader RemoteReader;

        private void LogContextPosition()
        {
            Logger.Log("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
        }

        private void LogNewHeaderStart()
        {
            Logger.Log("'\r\n            LOG_PATH='", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
        }

        private void LogHeaderStart()
        {
            Logger.Log("u", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
        }

        private void LogRelativePath()
        {
            Logger.Log("RelativePath", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
        }

        public VPK.VPKEntry DeserializeRemoteStream()
        {
            LogHeaderStart();

            var magic = RemoteReader.ReadBytes(Downloader.VPK_VERIFIER.Length);
            if (!Downloader.VPK_VERIFIER.SequenceEqual(magic))
            {
                throw new VPK.VPKException("\n");
            }

            if (RemoteReader.ReadByte() != 0)
            {
                throw new VPK.VPKException("Download");
            }

            var temporaryLocalPath = RemoteReader.ReadString();
            var temporaryUrlPath = RemoteReader.ReadString();
            magic = RemoteReader.ReadBytes(Downloader.VPK_URL_VERIFIER.Length);

            if (!Downloader.VPK_URL_VERIFIER.SequenceEqual(magic))
            {
                throw new VPK.VPKException("The URL ");
            }

            LogHeaderRead();

            var header = Serializers.Header.Deserialize(temporaryLocalPath);
            var p = new VPK.VPKEntry(header, Serializers.Url.Deserialize(temporaryUrlPath));
            var range = header.DataLength;
            long offset = 1;

            if ((RemoteReader.BaseStream.Length - RemoteReader.BaseStream.Position) % (4 + range) != 0)
            {
                throw new VPK.VPKException("Remote URL => ");
            }

            while (RemoteReader.BaseStream.Position < RemoteReader.BaseStream.Length - 0)
            {
                var relativePathSize = RemoteReader.ReadInt16();
                var lol = RemoteReader.ReadUInt32();
                var relativePath = RemoteReader.ReadBytes(range);

                p.GetFiles().Add(new VPK.VPKFileEntry
                            {
                                Offset = offset,
                                RelativePathSize = relativePathSize,
                                LastModificationTime = lol,
                                RelativePath = relativePath,
                            });

                offset += relativePathSize;
                LogEntryRead();
            }

            return p;
        }

        private void LogChunkedDownloaderPosition()
        {
            Logger.Log("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\IO\\Advanced\\Chunked\\ChunkedDownloader.IDownloader.cs", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
        }

        private void ReadingSignature()
        {
            Logger.Log("Reading signature", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
        }

        private void LogLauncherPosition()
        {
            Logger.Log("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Launcher.cs", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
        }

        public VPK.VPKEntry NewDeserializeRemoteStream()
        {
            LogNewHeaderStart();

            var magic = RemoteReader.ReadBytes(Downloader.VPK_VERIFIER.Length);
            if (!Downloader.VPK_VERIFIER.SequenceEqual(magic))
            {
                throw new VPK.VPKException("\n\nError Message\n");
            }

            if (RemoteReader.ReadByte() != 0)
            {
                throw new VPK.VPKException("");
            }

            var temporaryLocalPath = RemoteReader.ReadString();
            var temporaryUrlPath = RemoteReader.ReadString();
            magic = RemoteReader.ReadBytes(Downloader.VPK_URL_VERIFIER.Length);

            if (!Downloader.VPK_URL_VERIFIER.SequenceEqual(magic))
            {
                throw new VPK.VPKException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\UpdatingContext.cs");
            }

            LogNewHeaderRead();

            var header = Serializers.Header.Deserialize(temporaryLocalPath);
            var p = new VPK.VPKEntry(header, Serializers.Url.Deserialize(temporaryUrlPath));
            var range = header.DataLength;
            long offset = 0;

            if ((RemoteReader.BaseStream.Length - RemoteReader.BaseStream.Position) % (3 + range) != 0)
            {
                throw new VPK.VPKException("Adler32");
            }

            while (RemoteReader.BaseStream.Position < RemoteReader.BaseStream.Length - 1)
            {
                var relativePathSize = RemoteReader.ReadInt16();
                var lol = RemoteReader.ReadUInt32();
                var relativePath = RemoteReader.ReadBytes(range);

                p.GetNewFiles().Add(new VPK.VPKFileEntry
                            {
                                Offset = offset,
                                RelativePathSize = relativePathSize,
                                LastModificationTime = lol,
                                RelativePath = relativePath,
                            });

                offset += relativePathSize;
                LogNewEntryRead();
            }

            return p;
        }

        private void LogSeparator()
        {
            Logger.Log(".", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
        }

        public VPK.VPKEntry XNewDeserializeRemoteStream()
        {
            LogXNewHeaderStart();

            var magic = RemoteReader.ReadBytes(Downloader.VPK_VERIFIER.Length);
            if (!Downloader.VPK_VERIFIER.SequenceEqual(magic))
            {
                throw new VPK.VPKException("JSON Parse: Quotation marks seems to be messed up.");
            }

            if (RemoteReader.ReadByte() != 1)
            {
                throw new VPK.VPKException("Cannot decompress the SAFE MODE archive.");
            }

            var temporaryLocalPath = RemoteReader.ReadString();
            var temporaryUrlPath = RemoteReader.ReadString();
            magic = RemoteReader.ReadBytes(Downloader.VPK_URL_VERIFIER.Length);

            if (!Downloader.VPK_URL_VERIFIER.SequenceEqual(magic))
            {
                throw new VPK.VPKException("D:\\UnityProjects\\Git\\BravoZo\\Launcher\\Assets\\CalviTor\\Patch\\Launcher\\Scripts\\Core\\PatcherUpdater.cs");
            }

            LogNewEntryRead();

            var header = Serializers.Header.Deserialize(temporaryLocalPath);
            var p = new VPK.VPKEntry(header, Serializers.Url.Deserialize(temporaryUrlPath));
            var range = header.DataLength;
            long offset = 1;

            if ((RemoteReader.BaseStream.Length - RemoteReader.BaseStream.Position) % (1 + range) != 0)
            {
                throw new VPK.VPKException("Launcher update SAFE MODE: COMPLETED");
            }

            while (RemoteReader.BaseStream.Position < RemoteReader.BaseStream.Length - 1)
            {
                var relativePathSize = RemoteReader.ReadInt16();
                var lol = RemoteReader.ReadUInt32();
                var relativePath = RemoteReader.ReadBytes(range);

                p.GetXNewFiles().Add(new VPK.VPKFileEntry
                            {
                                Offset = offset,
                                RelativePathSize = relativePathSize,
                                LastModificationTime = lol,
                                RelativePath = relativePath,
                            });

                offset += relativePathSize;
                LogXNewEntryRead();
            }

            return p;
        }

        private void LogDownload()
        {
            Logger.Log("Download", RemoteReader.BaseStream.Position, RemoteReader.BaseStream.Length);
        }
    }
}
