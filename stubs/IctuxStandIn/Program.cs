// Stand-in for Ictux.exe, the maker's usage-report uploader. The console starts it beside TORVEZA.exe
// at exit (MainController → MainModel.RunIctux) with MainModel.MakeUserInfoParam's arguments: the
// usage-record folder (<app data>/userdata, where MainModel.MakeUserInfo writes tool/info_*.dat, the
// encrypted report) and the upload URL. It posts each record as it is written to the URL and removes
// the records the server took, so the next exit sends only new ones.
using System;
using System.IO;
using System.Net;

namespace Lorvolin.Bus.AdminConsole.IctuxStandIn
{
    /// <summary>
    /// Uploads the usage records of a folder.
    /// </summary>
    internal static class Program
    {
        #region Entry point
        private static int Main(string[] args)
        {
            Uri url;
            if (args.Length < 2 || !Uri.TryCreate(args[1], UriKind.Absolute, out url))
            {
                Console.Error.WriteLine("Usage: Ictux <usage-record folder> <upload URL>");
                return 1;
            }
            if (!Directory.Exists(args[0]))
            {
                return 0;
            }

            int failed = 0;
            using (WebClient client = new WebClient())
            {
                foreach (string record in Directory.GetFiles(args[0], "*.dat", SearchOption.AllDirectories))
                {
                    try
                    {
                        client.Headers[HttpRequestHeader.ContentType] = "application/octet-stream";
                        client.UploadData(url, "POST", File.ReadAllBytes(record));
                        File.Delete(record);
                        Console.WriteLine("Sent {0}", record);
                    }
                    catch (WebException ex)
                    {
                        Console.Error.WriteLine("{0}: {1}", record, ex.Message);
                        failed++;
                    }
                }
            }
            return failed == 0 ? 0 : 1;
        }
        #endregion
    }
}
