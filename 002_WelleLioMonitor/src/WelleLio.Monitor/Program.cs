/*
 * Starts the process as a Windows service that hosts one MonitorService.
 */
using System.ServiceProcess;

namespace WelleLio.Monitor
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new MonitorService() });
        }
    }
}
