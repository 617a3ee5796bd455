/*
 * Entry point that hands one MonitorService instance to the service control manager.
 */
using System.ServiceProcess;

namespace LabstatsClientMonitor
{
  class Program : MonitorService
  {
    static void Main(string[] args)
    {
      ServiceBase[] ServicesToRun = new ServiceBase[] 
            { 
                new MonitorService() 
            };
            ServiceBase.Run(ServicesToRun);
    }
  }
}
