// Stand-in for ClickOnce's System.Deployment.Application (not on this machine): only the members
// FileReader.GetVersionText calls. The program is never network-deployed here.
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new DeploymentException("De toepassing is niet via het netwerk geïnstalleerd."); }
        }

        public Version UpdatedVersion
        {
            get { return null; }
        }
    }

    public class DeploymentException : SystemException
    {
        public DeploymentException(string message) : base(message)
        {
        }
    }
}
