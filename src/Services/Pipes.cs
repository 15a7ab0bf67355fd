/*
 * Builds the pipe name from the product name, user name, domain and Windows session id, so every
 * logged-in user session gets its own pipe.
 */
using System;

namespace ch.iterate.mountainduck.windows.Services
{
    public static class Pipes
    {
        public static String PipeName {
            get
            {
                string domain = Environment.UserDomainName;
                string user = Environment.UserName;
                int sessionId = System.Diagnostics.Process.GetCurrentProcess().SessionId;
                return string.Format("examplevendor/{0}/pipe/{1}@{2}+{3}", Localization.AssemblyProduct, user, domain, sessionId);
            }
        }
    }
}
