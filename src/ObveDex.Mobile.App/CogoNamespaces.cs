// The Cogo files (001: Cogo, DefinitionCircleForm, OffsetIntersectionForm, OffsetPrmSelectForm,
// BaseCogoRoadOffsetForm; 005: CalcAsBuildPageManage, CalcAsBuildSectionForm) import these
// namespaces, but the classes they use stand in ObveDex.Mobile.App, UIParts, Common and Cad; the
// namespaces are only declared here for those imports.
namespace ObveDex.Mobile.AppUnit.Dataoperation { }
namespace ObveDex.Mobile.Base.Common { }
namespace ObveDex.Mobile.Base.SharedData { }
namespace ObveDex.Mobile.Base.Cad.Command.Read { }
namespace ObveDex.Mobile.AppCmn.DataEdit { }
namespace ObveDex.Mobile.AppCmnLog.CommonLog { }
namespace ObveDex.Mobile.AppCmnRoad.RoadManager { }
namespace ObveDex.Mobile.SharedData.SurveyDB { }
namespace ObveDex.Mobile.Measure { }
namespace ObveDex.Mobile.Job { }
namespace ObveDex.Mobile.BaseData { }
namespace ObveDex.Mobile.RoadManager { }
namespace ObveDex.Mobile.BasicCalc { }
