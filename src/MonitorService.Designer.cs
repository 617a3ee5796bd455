namespace LabstatsClientMonitor
{
  partial class MonitorService
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.CanHandleSessionChangeEvent = true;
      this.ServiceName = "LabstatsClientMonitor"; 
    }
  }
}
