/*
 * Checks that the network is up and that a server answers.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;

namespace Launcher.Core
{
    public class NetworkChecker : IConnectionChecker
    {
        public NetworkCredential Credentials { get; set; }

        public IWebProxy Proxy { get; set; }

        public bool CheckConnection()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public bool CheckConnection(long timeout)
        {
            return CheckConnection();
        }

        // Asks url for its headers; any answer from the server, even an error status, means it is
        // reachable.
        public bool TryConnect(string url, out Exception error)
        {
            error = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                request.Timeout = 10000;
                request.Credentials = Credentials;
                request.Proxy = Proxy;
                using (request.GetResponse())
                {
                }
                return true;
            }
            catch (WebException e) when (e.Response != null)
            {
                e.Response.Close();
                return true;
            }
            catch (Exception e)
            {
                error = e;
                return false;
            }
        }
    }
}
