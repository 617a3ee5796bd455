/*
 * Restarts the labstats service after each user logon: it stops it, waits a number of seconds read
 * from app settings by Windows major version, then starts it again. One controller, created in the
 * constructor, serves every logon.
 */
using System.ServiceProcess;
using System.Configuration;
using System.Threading;
using System.Globalization;

namespace LabstatsClientMonitor
{
  public partial class MonitorService : ServiceBase
  {

    private string labstatsServiceName = "labstats";

    private ServiceController labstatsService;
    
    public MonitorService()
    {
      InitializeComponent();
      labstatsService = new ServiceController(labstatsServiceName);
    }

    protected override void OnStart(string[] args)
    {
      
    }

    protected override void OnStop()
    {
      
    }

    protected override void OnSessionChange(SessionChangeDescription changeDescription) {
      base.OnSessionChange(changeDescription);
      if (changeDescription.Reason == SessionChangeReason.SessionLogon) { 
        try
        {
          labstatsService.Stop();
          labstatsService.WaitForStatus(ServiceControllerStatus.Stopped);
          float timeToWait = 0;
          if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
          {
            // Major version 5 reads WaitTimeXP and 6 reads WaitTimeVista; any other version or
            // platform keeps 0, so the restart is immediate.
            switch (System.Environment.OSVersion.Version.Major)
            {
              // windows xp
              case 5:
                timeToWait = float.Parse(ConfigurationManager.AppSettings["WaitTimeXP"], CultureInfo.InvariantCulture);
                break;
              // windows vista and above
              case 6:
                timeToWait = float.Parse(ConfigurationManager.AppSettings["WaitTimeVista"], CultureInfo.InvariantCulture);
                break;
            }
          }
          // Seconds become truncated milliseconds, so a setting of 2.5 sleeps 2500 ms.
          Thread.Sleep((int)(timeToWait * 1000));
          labstatsService.Start();

        }
        catch
        {
          // Any failure, such as a missing setting making float.Parse throw, still attempts a
          // start.
          labstatsService.Start();
        }
      }
    }
  }
}
