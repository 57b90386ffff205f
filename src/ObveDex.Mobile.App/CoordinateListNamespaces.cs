// The coordinate list and input forms (BaseListForm, SortPrmSettingsForm, InputRoadCoordinateForm) import these namespaces, but the
// classes they use stand in ObveDex.Mobile.App, DBManager and Common; the namespaces are only
// declared here for those imports.
namespace AppUnit.DataCenter.PointList.Dao { }
namespace AppUnit.DataCenter.ProjectData { }
namespace ObveDex.Mobile.DefineSpace { }
namespace ObveDex.Mobile.DBManager.DBData { }
namespace ObveDex.Mobile.AppCmn.Log { }
