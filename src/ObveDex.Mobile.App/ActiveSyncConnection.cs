namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ActiveSync 接続の状態名です。RemoteControl.ConnectionState と比べます。
    /// </summary>
    static class ActiveSyncConnection
    {
        /// <summary>
        /// ActiveSync の接続状態
        /// </summary>
        public static class AcConnectionState
        {
            /// <summary>接続が確立している</summary>
            public const RemoteControl.ConnectionEventType Connected = RemoteControl.ConnectionEventType.Connected;
        }
    }
}
