// The job tab files (010: MainMenu_Job, MainMemu_Settings, JobInfoForm) import these namespaces
// (or alias them) but call no class of them: the classes they use stand in ObveDex.Mobile.App and
// UIParts. The namespaces are only declared here for those imports.
namespace ObveDex.Mobile.AppCmn.Settings { }
namespace ObveDex.Mobile.App.Base { }
namespace App.DataExchange { }
namespace ObveDex.Mobile.UIParts.SpecialFunctions.Forms { }
namespace ObveDex.Mobile.UIParts.SpecialFunctions.ModuleBase { }
namespace ObveDex.Mobile.LANDRiV.IO { }
namespace ObveDex.Mobile.Remote.Office { }
