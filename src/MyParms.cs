/*
 * Holds proxy settings that are handed to the download library through its
 * IHttpFtpProtocolParameters interface. Every property is a plain get and set over its own field,
 * with no checks, so unset values stay null, false or 0.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Windows7.DesktopIntegration;
using MyDownloader.Extension.Protocols;
using DevExpress.XtraEditors;

namespace DataGet3
{
    public class MyParms: IHttpFtpProtocolParameters
    {

        private string _ProxyAddress;
        public string ProxyAddress
        {
         get { return _ProxyAddress; }
         set { _ProxyAddress = value; }
        }

        private string _ProxyUserName;
        public string ProxyUserName
        {
         get { return _ProxyUserName; }
         set { _ProxyUserName = value; }
        }

        private string _ProxyPassword;
        public string ProxyPassword
        {
         get { return _ProxyPassword; }
         set { _ProxyPassword = value; }
        }

        private string _ProxyDomain;
        public string ProxyDomain
        {
         get { return _ProxyDomain; }
         set { _ProxyDomain = value; }
        }

        private bool _UseProxy;
        /// <summary>
        /// Only a flag; the other proxy fields keep their values whether it is true or false.
        /// </summary>
        public bool UseProxy
        {
         get { return _UseProxy; }
         set { _UseProxy = value; }
        }

        private bool _ProxyByPassOnLocal;
        public bool ProxyByPassOnLocal
        {
         get { return _ProxyByPassOnLocal; }
         set { _ProxyByPassOnLocal = value; }
        }

        /// <summary>
        /// Any int is stored as given, and it is 0 if never set.
        /// </summary>
        private int _ProxyPort;
        public int ProxyPort
        {
            get { return _ProxyPort; }
            set { _ProxyPort = value; }
        }

    }
}
