// The sync forms (003: Remote, RemoteData, RemoteJobRecycleForm) name these namespaces in their
// usings but call no class of them, so only the namespaces are declared here.

namespace ObveDex.Mobile.SQLite3
{
}

namespace ObveDex.Mobile.SQLite3.RemoteData
{
}
