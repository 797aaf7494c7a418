using System;
using System.Net;
using System.Windows.Forms;

namespace DataGet3
{
    /// <summary>
    /// A link közvetlen letöltési címét és fájlnevét kérdezi le a link szerverétől, az átirányításokat követve.
    /// </summary>
    class DecryptEngine
    {
        /// <summary>
        /// { közvetlen cím, fájlnév }, vagy null, ha a link nem oldható fel (hibás válasz, kapcsolódási hiba).
        /// </summary>
        public string[] GetDL(string link)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(link);
                request.AllowAutoRedirect = true;
                request.KeepAlive = false;
                MyParms proxy = ((Main)Application.OpenForms["Main"]).proxy;
                request.Proxy = null;
                if (proxy.UseProxy)
                {
                    request.Proxy = new WebProxy(proxy.ProxyAddress, proxy.ProxyPort);
                }
                request.Timeout = 30000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Uri answered = response.ResponseUri;
                    string[] segments = answered.AbsolutePath.Split('/');
                    request.Abort();
                    return new string[] { answered.AbsoluteUri, Uri.UnescapeDataString(segments[segments.Length - 1]) };
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
