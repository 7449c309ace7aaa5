using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using OntologyStorage;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the web services' stand-in server (stubs/WebServices) on a free loopback port, as a
    /// user does, and points OntologyStorage's services and caches at it and at a temp folder.
    /// </summary>
    public sealed class WebServicesServer : IDisposable
    {
        public readonly string Url;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "webservices-" + Guid.NewGuid().ToString("N"));
        readonly Process process;

        public WebServicesServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string exe = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(WebServicesServer).Assembly.Location),
                "../../../../stubs/WebServices/bin/Debug/net48/WebServices.exe"));
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine();
            Url = "http://127.0.0.1:" + port;

            Directory.CreateDirectory(Folder);
            BioModels.CacheFileName = Path.Combine(Folder, "biomodelscache.dat");
            InformationStorage.StorageFile = Path.Combine(Folder, "OntologyStorage", "OntologyStorage.bin");
            var settings = global::OntologyStorage.Properties.Settings.Default;
            settings["OntologyStorage_BioModelsWebService_BioModelsWebServicesService"] = Url + "/biomodels";
            BioModels.Instance.Client.Url = Url + "/biomodels";
        }

        public string DataFile(string name)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(WebServicesServer).Assembly.Location), "../../../../stubs/WebServices/data", name);
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition("WebServices")]
    public class WebServicesCollection : ICollectionFixture<WebServicesServer>
    {
    }
}
