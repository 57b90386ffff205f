/*
 * Saves and restores the export format and export type chosen for a job as registry values under
 * Settings\IO. Each job type has its own subkey, and Read and Write share the same key lookup, so
 * values written for one job type are read back only for that type.
 */
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
  internal class ExportPrmIO
  {
    private static string KeyRoot = @"Settings\IO";
    private static string EntExportFormat = "ExportFormat";
    private static string EntExportType = "ExportType";

    public ExportType ExportType { get; set; }

    public DataExchange.ExportFormat ExportFormat { get; set; }

    /// <summary>
    /// Returns false only for a null job. Job types without a subkey leave the properties unchanged
    /// but still return true. A missing value comes back as -1 and is cast to the enum as it is.
    /// </summary>
    public bool Read(JobInfo jobInfo)
    {
      if (jobInfo != null)
      {
        string key = GetKey(jobInfo, KeyRoot);

        if (string.IsNullOrEmpty(key) == false)
        {
          this.ExportFormat = (DataExchange.ExportFormat)RegistryMgr.GetValue(key, EntExportFormat, -1);
          this.ExportType = (ExportType)RegistryMgr.GetValue(key, EntExportType, -1);
        }

        return true;
      }

      return false;
    }

    /// <summary>
    /// Any job type other than the two listed yields an empty string, which callers treat as
    /// nothing to read or write.
    /// </summary>
    private static string GetKey(JobInfo jobInfo, string input)
    {
      if (jobInfo != null)
      {
        switch (jobInfo.JobType)
        {
          case JobType.NTS_CSV:
            return input + @"\TSForm2006";
          case JobType.Muramasa_CSV:
            return input + @"\Muramasa";
        }
      }

      return string.Empty;
    }

    public bool Write(JobInfo jobInfo)
    {
      if (jobInfo != null)
      {
        string key = GetKey(jobInfo, KeyRoot);

        if (string.IsNullOrEmpty(key) == false)
        {
          RegistryMgr.SetValue(key, EntExportFormat, (int)this.ExportFormat);
          RegistryMgr.SetValue(key, EntExportType, (int)this.ExportType);
        }

        return true;
      }

      return false;
    }
  }
}
