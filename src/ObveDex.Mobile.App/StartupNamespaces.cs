// The office program's start-up files (OfficeMainWindow, AboutForm, AppMainData) import these
// namespaces, but the classes they use stand in ObveDex.Mobile.App, UIParts, Common and Cad; the
// namespaces are only declared here for those imports. An empty namespace does not reach another
// assembly, so LANDRiVOffice.csproj compiles this file too.
namespace ObveDex.Mobile.RoadManager { }
namespace ObveDex.Mobile.Settings { }
namespace ObveDex.Mobile.JobManager { }
namespace ObveDex.Mobile.RoadPlan { }
namespace ObveDex.Mobile.DataBase { }
namespace ObveDex.Mobile.Mission { }
namespace AppCmn.RoadManager { }
namespace AppCmn.RoadUtility { }
namespace AppCmn.DataEdit { }
namespace AppUnit.Directories { }
namespace AppUnit.Settings { }
namespace ObveDex.Mobile.App.Functions.MapView.MapAll { }
namespace ObveDex.Mobile.App.Functions.PointInput { }
namespace ObveDex.Mobile.App.MyMenu { }
