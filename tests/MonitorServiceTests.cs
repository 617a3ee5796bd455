/*
 * Runs the monitor program's entry point on canned standard input and compares what the stubbed
 * controller printed, showing that only a logon stops or starts the watched service.
 */
using System;
using System.IO;
using System.ServiceProcess;
using Xunit;

namespace LabstatsClientMonitor.Tests
{
  public class MonitorServiceTests
  {
    private static string Run(string input)
    {
      StringWriter output = new StringWriter();
      output.NewLine = "\n";
      Console.SetIn(new StringReader(input));
      Console.SetOut(output);
      typeof(MonitorService).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
      return output.ToString();
    }

    [Fact]
    public void LogonRestartsTheWatchedService()
    {
      Assert.Equal("labstats Stopped\nlabstats Running\n", Run("SessionLogon\n"));
    }

    [Fact]
    public void OtherSessionChangesLeaveTheServiceAlone()
    {
      Assert.Equal("", Run("SessionLogoff\nSessionLock\nSessionUnlock\n"));
    }

    [Fact]
    public void LogonStartsAStoppedService()
    {
      // The status table is static and so outlives this call, so Run finds the service already
      // stopped and a logon only starts it.
      new ServiceController("labstats").Stop();
      Assert.Equal("labstats Running\n", Run("SessionLogon\n"));
    }
  }
}
