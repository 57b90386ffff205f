namespace ObveDex.Mobile.Common
{
	/// <summary>鉛直角の0方向</summary>
	public enum AngleV0Direction
	{
		/// <summary>天頂0</summary>
		Zenith = 0,
		/// <summary>水平0</summary>
		Horizontal = 1,
	}

	/// <summary>水平角(方向角)の0方向</summary>
	public enum AngleH0Direction
	{
		/// <summary>北0</summary>
		North = 0,
		/// <summary>南0</summary>
		South = 1,
	}

	/// <summary>計算の次元</summary>
	public enum Dimention
	{
		/// <summary>2次元(平面)</summary>
		D2 = 2,
		/// <summary>3次元</summary>
		D3 = 3,
	}

	/// <summary>観測の級別(数値はレジストリに保存される)</summary>
	public enum Level
	{
		/// <summary>1級</summary>
		Class1 = 0,
		/// <summary>2級</summary>
		Class2 = 1,
		/// <summary>2級(2)</summary>
		Class22 = 2,
		/// <summary>3級</summary>
		Class3 = 3,
		/// <summary>4級</summary>
		Class4 = 4,
		/// <summary>ユーザー設定1</summary>
		User1 = 5,
		/// <summary>ユーザー設定2</summary>
		User2 = 6,
	}
}
