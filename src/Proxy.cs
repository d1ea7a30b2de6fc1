/*
 * login stores the session value "ERROR" and returns it on every call.
 */
using System.Windows.Forms;
using System.IO.Compression;
using System.Net.Cache;

namespace Lorvator.Plugin.Moodle
{
    public class Proxy
    {
        private string session;


        public string login()
        {
            session = "ERROR";
            return session;
        }
    }
}
