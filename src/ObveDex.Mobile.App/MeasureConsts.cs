namespace ObveDex.Mobile.App
{
    /// <summary>測距精度</summary>
    public enum MeasureAccuracy
    {
        /// <summary>精密</summary>
        Accurate = 0,
        /// <summary>通常</summary>
        Normal = 1,
        /// <summary>粗</summary>
        coarse = 2,
        /// <summary>不明</summary>
        Unknown = 3,
        /// <summary>Less（目標設定の値 -1）</summary>
        Less = -1
    }

    /// <summary>ターゲット種別</summary>
    public enum MeasureTarget
    {
        /// <summary>プリズム</summary>
        Prism = 0,   // プリズム                                 
        /// <summary>ダイレクトリフレクション</summary>
        DirectReflection = 1,   // ダイレクトリフレクション                    
        /// <summary>反射シート</summary>
        RefSheet = 2,   // 反射シート                               
        /// <summary>不明</summary>
        Unknown = 3,
        /// <summary>フリー（目標設定の値 -1）</summary>
        Free = -1
    }
}
