/*
 * Stand-in for ClickOnce's System.Deployment.Application, which Mono's System.Deployment.dll does
 * not hold. Nothing here is deployed by ClickOnce.
 */
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("Not deployed by ClickOnce"); }
        }

        public Version CurrentVersion { get; private set; }
    }
}
