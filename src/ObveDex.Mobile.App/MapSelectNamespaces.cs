// MapSelectForm imports these namespaces of the field controller's stakeout exchange and log, but
// uses no class from them; they are declared here only for those imports.
namespace ObveDex.Mobile.Communications.DataExchange.StakeoutList { }
namespace ObveDex.Mobile.Communications.DataExchange.StakeoutResult { }
namespace ObveDex.Mobile.CommonLog { }
