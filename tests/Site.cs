using System;
using System.Web.Hosting;
using Porform1Host;

namespace PORFORM1.Tests
{
    /// <summary>
    /// The GAIA web application as the example hosts it, with the test output folder as its web root:
    /// requests go through ASP.NET, MVC and the Razor views.
    /// </summary>
    internal static class Site
    {
        /// <summary>
        /// One host serves all tests. ApplicationHost creates Host in a new application domain
        /// rooted at the test output folder, so Run's strings cross domains.
        /// </summary>
        private static readonly Host Host =
            (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));

        public static string Run(params string[] args)
        {
            return Host.Run(args);
        }
    }
}
