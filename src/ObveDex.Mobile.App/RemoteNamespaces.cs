// The field-controller files (Remote, RemoteData, RemoteJobRecycleForm, JobConvertFormO, FolderSelectFormCE) import these
// namespaces, but the classes they use stand in ObveDex.Mobile.App, UIParts and Common; the
// namespaces are only declared here for those imports.
namespace ObveDex.Mobile.Common.Item { }
namespace ObveDex.Mobile.Forms { }
namespace ObveDex.Mobile.Drawing { }
namespace ObveDex.Mobile.SQLite3.RemoteData { }
namespace ObveDex.Mobile.SharedData { }
namespace ObveDex.Mobile.DataOperation { }
namespace AppCmn.JobManager { }
namespace AppCmn.RoadMap { }
