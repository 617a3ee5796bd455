// A plain stand-in for the Windows service control manager, built off Windows: session changes
// come from standard input, one a line, and service statuses are a table in this process.
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace System.ServiceProcess
{
  public enum SessionChangeReason
  {
    SessionLogon,
    SessionLogoff,
    SessionLock,
    SessionUnlock
  }

  public enum ServiceControllerStatus
  {
    Stopped,
    Running
  }

  public struct SessionChangeDescription
  {
    public SessionChangeReason Reason;
  }

  public class ServiceBase : Component
  {
    public string ServiceName { get; set; }

    public bool CanHandleSessionChangeEvent { get; set; }

    protected virtual void OnStart(string[] args)
    {
    }

    protected virtual void OnStop()
    {
    }

    protected virtual void OnSessionChange(SessionChangeDescription changeDescription)
    {
    }

    public static void Run(ServiceBase[] services)
    {
      foreach (ServiceBase service in services)
        service.OnStart(new string[0]);
      string line;
      while ((line = Console.ReadLine()) != null)
      {
        if (!Enum.IsDefined(typeof(SessionChangeReason), line))
          continue;
        SessionChangeDescription change = new SessionChangeDescription();
        change.Reason = (SessionChangeReason)Enum.Parse(typeof(SessionChangeReason), line);
        foreach (ServiceBase service in services)
          if (service.CanHandleSessionChangeEvent)
            service.OnSessionChange(change);
      }
      foreach (ServiceBase service in services)
        service.OnStop();
    }
  }

  public class ServiceController
  {
    private static Dictionary<string, ServiceControllerStatus> statuses = new Dictionary<string, ServiceControllerStatus>();

    private string name;

    public ServiceController(string name)
    {
      this.name = name;
      // An unknown name is entered here as Running; the real class does not create services but
      // asks the service control manager about an existing one.
      if (!statuses.ContainsKey(name))
        statuses[name] = ServiceControllerStatus.Running;
    }

    public void Stop()
    {
      Move(ServiceControllerStatus.Running, ServiceControllerStatus.Stopped);
    }

    public void Start()
    {
      Move(ServiceControllerStatus.Stopped, ServiceControllerStatus.Running);
    }

    public void WaitForStatus(ServiceControllerStatus status)
    {
      while (statuses[name] != status)
        Thread.Sleep(100);
    }

    private void Move(ServiceControllerStatus from, ServiceControllerStatus to)
    {
      if (statuses[name] != from)
        throw new InvalidOperationException();
      statuses[name] = to;
      // The real class writes nothing to the console, but this echo is the output the tests
      // compare.
      Console.WriteLine(name + " " + to);
    }
  }
}
