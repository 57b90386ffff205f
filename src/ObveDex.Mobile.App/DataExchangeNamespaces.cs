// The data exchange files import these namespaces (ExportForm: ObveDex.Mobile.CAD; MainMenu_Job and
// MainMemu_Settings: App.DataExchange), but the classes they use stand in ObveDex.Mobile.App,
// ObveDex.Mobile.DataExchange and ObveDex.Mobile.Cad; the namespaces are only declared here for those imports.
namespace ObveDex.Mobile.CAD { }
namespace App.DataExchange { }
