// JobConvertProgressForm (003) imports this namespace, but the classes it uses stand in
// ObveDex.Mobile.UIParts (TinyBackgroundWorker and its event arguments); the namespace is only
// declared here for that import.
namespace ObveDex.Mobile.BaseObjects { }
