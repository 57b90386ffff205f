/*
 * Backs a form where the user enters a point name, N/E/Z coordinates, a code and a note, and
 * offers checks and history helpers for derived forms to use before saving. The constructor builds
 * the controls, then fills the hidden class list, loads each combo box's history stack from a key
 * built from a root path, and sets code visibility from the import/export settings. On each
 * activation the coordinate order setting is re-read and the N and E boxes are swapped or
 * restored. Range, required-name, point-type and same-name checks show their own message, focus
 * the offending field and return false; CoordinateLog writes a database record entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標値入力用基本ベースフォームクラスです。
	/// </summary>
	public partial class BaseInputCoordinateForm : BaseFormNextPrevPicture
	{
		/// <summary>
		/// デフォルトコンストラクタです。
		/// </summary>
		public BaseInputCoordinateForm()
		{
			// InitializeComponent has to run first, because Intialize reads and sets controls such
			// as button_CodeList and comboBox_Class that exist only once it has created them; this
			// constructor treats the form as an ordinary point entry.
			InitializeComponent();
			Intialize(false);
		}

		/// <summary>
		/// 器械点かどうかを指定するコンストラクタです。
		/// </summary>
		/// <param name="mode"></param>
		public BaseInputCoordinateForm(bool mode)
		{
			InitializeComponent();
			// Passing true makes the name history use RegKeyInputInstName instead of
			// RegKeyInputPointName, both here and in OnReadPointNameStack.
			Intialize(mode);
		}

		/// <summary>
		/// The mode is stored before InitComboBoxStack runs, since that method picks the name
		/// history key from IsInputInstrument.
		/// </summary>
		private void Intialize(bool mode)
		{
			// 器械点かどうかを設定する。
			IsInputInstrument = mode;
			// 各コンボボックスを初期化する
			InitialComboBoxClass();
			// Must follow InitialComboBoxClass: InitComboBoxStack sets
			// comboBox_Class.SelectedIndex to 0, which needs the items to be in the list already.
			// InitComboBoxStack is virtual, so an override runs here, before any derived
			// constructor body has run.
			InitComboBoxStack();
			// ボタンのアイコンをセットする
			button_CodeList.Icon = AppResources.LoadIcon(IconType.IconCodeList);

			// Also called again from OnActivated, so a setting changed elsewhere takes effect the
			// next time the form is activated.
			OnInitalCodeVisible();

			// 最初にフォーカスするコントロールを変える
			ActiveControlComboBoxCoord();

			// コード種別の非表示
			label_Class.Visible = false;
			// The class combo is hidden but still drives GetPointType and CnvKindMark. Left at
			// index 0 it resolves to PointType.None and an empty kind mark, so the point-type
			// checks pass unless a derived form shows it or changes the selection.
			comboBox_Class.Visible = false;
		}

		/// <summary>
		/// 最初にフォーカスするコントロールを設定する
		/// </summary>
		protected void ActiveControlComboBoxCoord()
		{
		}

		/// <summary>
		/// 観測データから目標高を取得する
		/// </summary>
		/// <param name="input"></param>
		protected void DrawFace2(TSRawData input)
		{
			// The stored height is kept in m_TargetHeight, which starts as Distance.DataEmpty.
			m_TargetHeight = input.TargetHeight;
		}

		private void DrawFace2Main()
		{
		}

		/// <summary>
		/// True while comboBox_N and comboBox_E sit in each other's places; ComboBoxCoordFirstFocus
		/// reads it to focus the box that is first on screen.
		/// </summary>
		private bool m_ReLocation = false;

		/// <summary>
		/// 座標のコンボボックスの値を初期化する
		/// </summary>
		private void InitialComboBoxLocation()
		{
			// ラベルの文字をセットする
			label_CoordN.Text = AppResources.GetLabelFirst(true);
			label_CoordE.Text = AppResources.GetLabelSecond(true);
			label_CoordZ.Text = AppResources.GetLabelThird(true);

			// The coordinate order settings are re-read on every activation, so a changed order
			// shows without rebuilding the form.
			m_CoordRegistry.Read();
			// ReLocation toggles the layout, so the flag keeps it from running twice in a row.
			// Example: two activations with Order 1 swap once and set the flag; a later activation
			// with another order swaps back and clears it.
			if (m_CoordRegistry.Order == 1)
			{
				if (!m_ReLocation)
				{
					ReLocation();
					m_ReLocation = true;
				}
			}
			else
			{
				if (m_ReLocation)
				{
					ReLocation();
					m_ReLocation = false;
				}
			}
		}

		/// <summary>
		/// Calling this twice restores the original layout, which is why InitialComboBoxLocation
		/// guards it with m_ReLocation.
		/// </summary>
		private void ReLocation()
		{
			// N,Eのコンボボックスの位置を入れかえる
			Point pointN = comboBox_N.Location;
			Point pointE = comboBox_E.Location;
			comboBox_E.Location = pointN;
			comboBox_N.Location = pointE;
			// Tab indexes are swapped along with the locations so the Tab key still follows the
			// visual order after the swap.
			int tabIndex = comboBox_E.TabIndex;
			comboBox_E.TabIndex = comboBox_N.TabIndex;
			comboBox_N.TabIndex = tabIndex;
			ActiveControlComboBoxCoord();
		}

		/// <summary>
		/// コード種別コンボボックスを初期化する
		/// </summary>
		private void InitialComboBoxClass()
		{
			// Clearing first keeps repeated calls from adding duplicates. Index 0 is the "none"
			// entry, which InitComboBoxStack selects; every later entry belongs to either the
			// benchmark group or the control-point group.
			comboBox_Class.Items.Clear();
			comboBox_Class.Items.Add(Properties.Resources.CoordinateClassificationNone);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateClass4ControlPoint);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateClass3ControlPoint);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateClass2ControlPoint);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateClass1ControlPoint);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateClassSimplifiedBenchmark);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateClass4BenchMark);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateClass3BenchMark);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateClass2BenchMark);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateClass1BenchMark);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateGrade4Trypod);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateGrade3Trypod);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateGrade2Trypod);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateGrade1Trypod);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateGrade3BenchMark);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateGrade2BenchMark);
			comboBox_Class.Items.Add(Properties.Resources.CoordinateGrade1BenchMark);
		}

		/// <summary>
		/// コンボボックスのスタックのパスを引きずられない様にインスタンスで保持したスタック用文字列のインスタンスを保持するように定義し直している。
		/// </summary>
		private string m_StackRoot = m_Root;

		/// <summary>
		/// コンボスタックの設定
		/// </summary>
		protected virtual void InitComboBoxStack()
		{
			// The N/E/Z keys come from StackRoot as it stands at this call, while the name, code
			// and note keys use the static root. A StackRoot set after construction therefore
			// affects only later calls to this method or to the RegInputCoord properties.
			comboBox_N.ReadStack(RegInputCoordN, Distance.DataEmpty);
			comboBox_E.ReadStack(RegInputCoordE, Distance.DataEmpty);
			comboBox_Z.ReadStack(RegInputCoordZ, Distance.DataEmpty);
			if (IsInputInstrument)
			{	// 器械点の場合
				comboBox_Name.ReadStack(RegKeyInputInstName, string.Empty);
			}
			else
			{
				comboBox_Name.ReadStack(RegKeyInputPointName, string.Empty);
			}
			comboBox_Code.ReadStack(RegKeyInputCode, string.Empty);
			comboBox_Note.ReadStack(RegKeyInputNote, string.Empty);
			// Code and note start blank even though their histories have just been loaded into the
			// drop-down lists.
			comboBox_Code.Text = string.Empty;
			comboBox_Note.Text = string.Empty;
			// コード種別
			comboBox_Class.SelectedIndex = 0;
		}

        /// <summary>
        /// スタックへ現在表示しているN,E,Z値を記録する
        /// </summary>
		protected void WriteStack()
		{
			// Records what is on screen now, so it should be called once the values have passed
			// the checks and are being kept.
			comboBox_N.WriteStack();
			comboBox_E.WriteStack();
			comboBox_Z.WriteStack();
			comboBox_Name.WriteStack();
			// An empty code is not pushed into the code history; after a push the newest history
			// entry is selected again.
			if (comboBox_Code.Text != string.Empty)
			{
				comboBox_Code.WriteStack();
				comboBox_Code.SelectFirstStackItem();
			}
			comboBox_Note.WriteStack();
		}

		/// <summary>
		/// スタック保存用のルート名
		/// </summary>
		static string m_Root = "Coordinate";
		/// <summary>
		/// 入力局点名レジストリ
		/// </summary>
		public static string RegKeyInputPointName
		{
			get
			{
				// Path.Combine joins the root and the name with the directory separator, giving
				// the root, a separator, then "InputPointName".
				return System.IO.Path.Combine(m_Root, "InputPointName");
			}
		}

        /// <summary>
        /// 入力器械点名レジストリ
        /// </summary>
		public static string RegKeyInputInstName  
        {
            get
            {
                // A separate key keeps instrument-point names and ordinary point names in separate
                // histories.
                return System.IO.Path.Combine(m_Root, "PointNameInst");
            }        
        }

	    /// <summary>
	    /// Set only by Intialize, so the mode is fixed once the form has been constructed.
	    /// </summary>
	    private bool m_IsInputInstrument = false;
		/// <summary>
		/// 器械点かどうかを設定する。
		/// </summary>
		private bool IsInputInstrument
		{
			get { return this.m_IsInputInstrument; }
			set { m_IsInputInstrument = value; }
		}
        
		/// <summary>
		/// 入力コードレジストリ
		/// </summary>
        internal static string RegKeyInputCode
		{
			get
			{
				return System.IO.Path.Combine(m_Root, "InputCode");
			}
		}

		/// <summary>
		/// 入力備考レジストリ
		/// </summary>
        internal static string RegKeyInputNote
		{
			get
			{
				return System.IO.Path.Combine(m_Root, "InputNote");
			}
		}

        /// <summary>
        /// 入力した座標値X方向（北）レジストリ
        /// </summary>
        internal string RegInputCoordN          
		{
            get
		    {
                // Uses the per-instance StackRoot, unlike the name, code and note keys, so two
                // forms can keep separate coordinate histories.
                return System.IO.Path.Combine(StackRoot, "InputCoordN");
            }
		}

		/// <summary>
		/// 入力した座標値Y方向（東）レジストリ
		/// </summary>
        internal string RegInputCoordE          
		{
            get
		    {
                return System.IO.Path.Combine(StackRoot, "InputCoordE");
            }
		}

		/// <summary>
		/// 入力した座標値Z方向（高さ）レジストリ
		/// </summary>
        internal string RegInputCoordZ          
		{
            get
		    {
                return System.IO.Path.Combine(StackRoot, "InputCoordZ");
            }
		}
        /// <summary>
	    /// スタックのパスを変更できる様に公開する。
        /// </summary>
        public string StackRoot
        {
            // Changing this changes the keys returned by RegInputCoordN, RegInputCoordE and
            // RegInputCoordZ.
            get { return m_StackRoot; }
            set { m_StackRoot = value; }
        }

		/// <summary>
		/// The protected setter lets derived forms replace the list; the getter hands out the list
		/// itself, not a copy.
		/// </summary>
		private List<SurveyCoordinate> m_CoorinateList = new List<SurveyCoordinate>();
		/// <summary>
		/// 基準局点リスト
		/// </summary>
		public List<SurveyCoordinate> CoordinateList
		{
			get { return this.m_CoorinateList; }
			protected set { this.m_CoorinateList = value; }
		}
		private Distance m_TargetHeight = Distance.DataEmpty;

		/// <summary>
		/// May stay null; CoordinateLog then writes nothing, and the same-name checks pass this
		/// value straight to CoordinateControl.
		/// </summary>
		private DataCenter m_Instance = null;
		/// <summary>
		/// データベースアクセス用のインスタンス
		/// </summary>
		protected DataCenter DataCenter
		{
			get { return m_Instance; }
			set { m_Instance = value; }
		}

        private SurveyCoordinate m_CoordInput = null;
        /// <summary>
		/// 入力用座標のインスタンス
		/// </summary>
        protected SurveyCoordinate CoordInput
		{
			get { return m_CoordInput; }
			set { m_CoordInput = value; }
		}

        private CoordinatePrmIO m_CoordRegistry = new CoordinatePrmIO();
		/// <summary>
		/// 入力座標値を返します。
		/// </summary>
		protected Coordinate Coordinate
		{
			// A new Coordinate is built on every read from the three combo boxes' current Data
			// values.
			get { return new Coordinate((double)comboBox_N.Data, (double)comboBox_E.Data, (double)comboBox_Z.Data); }
		}

		private bool m_SaveFlag = true;
		/// <summary>
		/// 呼び出し画面の終了ボタン(戻る)を、非活性にするかどうかを示す
		/// </summary>
		protected bool SaveFlag
		{
			get { return m_SaveFlag; }
			set { m_SaveFlag = value; }
		}

		/// <summary>
		/// 入力座標値の判定
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		public static bool CheckCoordOverRange(Coordinate coord)
		{
			// Returns true only when every component is in range and the disk free space check
			// also passes; a range failure shows the error message and skips the disk check.
			if (CheckCoordOverRangeModule(coord) == false)
			{
				MesBox.Show(Properties.Resources.WarMes_CoordOverRange, System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}
            return JobManager.CheckDiskFreeSpace();
		}

		/// <summary>
		/// Bounds are absolute values: 9999999.999 for N and E and 9999.999 for Z. The first
		/// component that fails ends the check.
		/// </summary>
		private static bool CheckCoordOverRangeModule(Coordinate coord)
		{
			if (CheckCoordOverRange(coord.N, 9999999.999) == false)
			{
				return false;
			}
			if (CheckCoordOverRange(coord.E, 9999999.999) == false)
			{
				return false;
			}
			if (CheckCoordOverRange(coord.Z, 9999.999) == false)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 入力座標値がある判定(値が大き過ぎないかをチェックします)
		/// </summary>
		/// <param name="input"></param>
		/// <param name="max"></param>
		/// <returns></returns>
		private static bool CheckCoordOverRange(Distance input, double max)
		{
			// nullだった場合は、チェックしない
			if (input == Distance.DataEmpty)
			{
				// An empty value counts as in range, so a blank height does not fail this check.
				return true;
			}

			// Taking the absolute value applies the bound to both signs; for example -12345678
			// becomes 12345678, which is above 9999999.999, so the check fails.
			Distance temp = (Distance)Math.Abs((double)input);
			// When the display unit is US or international feet, the value is converted into that
			// unit before it is compared, so the bound applies to the number in the configured
			// unit.
			switch (ConstantData.DistanceUnit)
			{
				case DistanceUnit.UFeet:
					temp = (Distance)temp.ToUFeet();
					break;
				case DistanceUnit.IFeet:
					temp = (Distance)temp.ToIFeet();
					break;
				default:
					break;
			}
			// Only a strictly greater value fails; a value equal to the bound passes.
			if ((double)temp > max)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 入力座標値に対するエラーがないかをチェックします。
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		protected bool CheckInputCoordData(Coordinate coord)
		{
			// The name is required only while its combo box is visible, and the method stops at
			// the first problem after focusing the field involved.
			if (comboBox_Name.Visible)
			{
				if (comboBox_Name.Text == string.Empty)
				{
					MesBox.Show(Properties.Resources.MessageInputPointName, MessageBoxIcon.Warning);
					comboBox_Name.Focus();
					return false;
				}
			}
			// On failure, focus goes to whichever coordinate box is first in the current N/E
			// layout.
			if (CoordinateControl.CheckCoordinate(coord) == false)
			{
                // メッセージ表示および表示対応
				MesBox.Show(Properties.Resources.MessageCheckInputData, MessageBoxIcon.Warning);
				ComboBoxCoordFirstFocus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// 入力座標値が指定した種別の要件を満たしているかをチェックします。
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		protected bool CheckInputCoordDataWithPointType(Coordinate coord)
		{
			// The class text picks the rule set; any text that matches no group gives None, which
			// accepts every coordinate.
			PointType dimension = GetPointType(comboBox_Class.Text);

			switch (dimension)
			{
				case PointType.Control:
					// A dimension code of 1 is refused for control points. The message depends on
					// whether N and E were made read-only by InitializeComboBoxInputData.
					if (CoordinateControl.CheckCoordinateDimension(coord) == 1)
					{
						if (comboBox_N.ReadOnly && comboBox_E.ReadOnly)
						{	// 入力時座標固定
							MesBox.Show(Properties.Resources.WarMes_NoChangeControl, MessageBoxIcon.Warning);
						}
						else
						{
							MesBox.Show(Properties.Resources.WarMes_InputCoordWhenControlPt, MessageBoxIcon.Warning);
						}
						ComboBoxCoordFirstFocus();
						return false;
					}
					break;
				case PointType.BenchMark:
					// Benchmarks accept dimension codes 3 and 1; any other code fails, focuses the
					// Z box, and the message depends on whether Z is read-only.
					int coordType = CoordinateControl.CheckCoordinateDimension(coord);
					if (coordType == 3 || coordType == 1)
					{
						break;
					}

					if (comboBox_Z.ReadOnly)
					{
						MesBox.Show(Properties.Resources.WarMes_NoChangeBM, MessageBoxIcon.Warning);
						comboBox_Z.Focus();
						return false;
					}
					else
					{
						MesBox.Show(Properties.Resources.WarMes_NoRecordNoHeight, MessageBoxIcon.Warning);
						comboBox_Z.Focus();
						return false;
					}
				case PointType.None:
				default:
					break;
			}
			return true;
		}

		/// <summary>
		/// 指定ちずに既知点はなくないかどうかを返す
		/// </summary>
		/// <param name="coordinate"></param>
		/// <returns></returns>
		protected bool CheckSameNameNotExist(SurveyCoordinate coordinate)
		{
			// The out record is filled by the lookup but only the boolean result is used here.
			SurveyCoordinate existCoord = new SurveyCoordinate();
			if (CoordinateControl.CheckExistSameNameCoordinateByInput(m_Instance, coordinate, ref existCoord))
			{	// 既に同じ名前の座標があった場合
				MesBox.Show(Properties.Resources.MessageFailRecordSameName, MessageBoxIcon.Warning);
				comboBox_Name.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// 同名の器械点がないかどうかを簡略種別で返す
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		protected bool CheckSameNameNotExistBM_CP(SurveyCoordinate coord)
		{
			// Only benchmark (search type 2) and control (search type 1) classes are checked; None
			// passes without a database search.
			switch (GetPointType(comboBox_Class.Text))
			{
				case PointType.BenchMark:
					if (CheckSamenameFromDB(coord, 2))
					{
						MesBox.Show(Properties.Resources.MessageFailRecordSameName, MessageBoxIcon.Warning);
						comboBox_Name.Focus();
						return false;
					}
					break;
				case PointType.Control:
					if (CheckSamenameFromDB(coord, 1))
					{
						MesBox.Show(Properties.Resources.MessageFailRecordSameName, MessageBoxIcon.Warning);
						comboBox_Name.Focus();
						return false;
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// 指定種別の座標で同名のものがあるかどうかを返す
		/// </summary>
		/// <param name="coord"></param>
		/// <param name="pointType"></param>
		/// <returns></returns>
		private bool CheckSamenameFromDB(SurveyCoordinate coord, int pointType)
		{
			// A hit needs the same name and a different CoordID, so a record being edited is not
			// reported as a duplicate of itself.
			foreach (SurveyCoordinate checktarget in CoordinateControl.SearchCoordinateByType(m_Instance, pointType))
			{
				if ((checktarget.PointName == coord.PointName)
					&& (checktarget.CoordID != coord.CoordID))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 同名点の上書きのチェック
		/// </summary>
		/// <param name="coordinate"></param>
		/// <returns></returns>
		protected PointNameStatus CheckSameNameOverWrite(ref SurveyCoordinate coordinate)
		{
			// Wraps the static overload and adds only focus handling; the status is returned
			// unchanged in both branches.
			PointNameStatus ret = CheckSameNameOverWrite(m_Instance, ref coordinate);

			if (ret == PointNameStatus.ExsitSamePointName)
			{
				comboBox_Name.Focus();
				return ret;
			}
			return ret;
		}

		/// <summary>
		/// 同名点の上書きのチェック
		/// </summary>
		/// <param name="instance"></param>
		/// <param name="coordinate"></param>
		/// <returns></returns>
		private static PointNameStatus CheckSameNameOverWrite(DataCenter instance, ref SurveyCoordinate coordinate)
		{
            SurveyCoordinate existCoord = new SurveyCoordinate();
			if (CoordinateControl.CheckExistSameNameCoordinateByInput(instance, coordinate, ref existCoord))
			{
				// With the same recording function the user is asked; Yes copies the existing
				// CoordID into the caller's coordinate through ref, so a later save replaces that
				// record, and No gives ExsitSamePointName. A different recording function gets a
				// warning with no question.
				if (coordinate.RecordedFunction == existCoord.RecordedFunction)
				{	// 既定されている方法が一緒の場合
					// 上書きを確認する
					if (MesBox.Show(Properties.Resources.MessageConfirmOverWriteSameCoordinate, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						coordinate.CoordID = existCoord.CoordID;
						return PointNameStatus.OverWrite;
					}
					return PointNameStatus.ExsitSamePointName;
				}
				else
				{	// 等値線補間、パラメータ抽出では、全く同じ場所で座標を計算しないのでエラー
					MesBox.Show(Properties.Resources.WarMes_UseInOtherMeasure, MessageBoxIcon.Warning);
					return PointNameStatus.ExsitSamePointName;
				}
			}
			return PointNameStatus.UniquePointName;
		}

		/// <summary>
		/// 器械点座標を上書きするかどうか
		/// </summary>
		/// <returns></returns>
		protected bool CheckExsitCoordData()
		{
			// 座標値が入力されているかどうかチェックする
			if ((comboBox_N.Data != Distance.DataEmpty)
				|| (comboBox_E.Data != Distance.DataEmpty))
			{
				// 何らかのデータがあるので、クリアするかを確認する
				if (System.Windows.Forms.DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_DeleteInputData, MessageBoxIcon.Question))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// 種別が無分類であるチェック
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		protected static bool CheckClassNone(string input)
		{
			// The comparison is against the current resource text, so it works only while the
			// combo items and these checks read the same resource strings.
			if (input == Properties.Resources.CoordinateClassificationNone)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 種別が基準点であるチェック
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		protected static bool CheckClassBenchmark(string input)
		{
			// Together with the control list these two groups hold sixteen entries and the none
			// entry makes the seventeenth, so every item in InitialComboBoxClass falls into
			// exactly one group.
			string[] classBM ={ Properties.Resources.CoordinateClassSimplifiedBenchmark
								 ,Properties.Resources.CoordinateClass4BenchMark
								 ,Properties.Resources.CoordinateClass3BenchMark
								 ,Properties.Resources.CoordinateClass2BenchMark
								 ,Properties.Resources.CoordinateClass1BenchMark
								 ,Properties.Resources.CoordinateGrade3BenchMark
								 ,Properties.Resources.CoordinateGrade2BenchMark
								 ,Properties.Resources.CoordinateGrade1BenchMark};

			foreach (string s in classBM)
			{
				if (s == input)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// 種別が制御点であるチェック
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		protected static bool CheckClassControlPoint(string input)
		{
			string[] classControl ={ Properties.Resources.CoordinateClass4ControlPoint
									  ,Properties.Resources.CoordinateClass3ControlPoint
									  ,Properties.Resources.CoordinateClass2ControlPoint
									  ,Properties.Resources.CoordinateClass1ControlPoint
									  ,Properties.Resources.CoordinateGrade4Trypod
									  ,Properties.Resources.CoordinateGrade3Trypod
									  ,Properties.Resources.CoordinateGrade2Trypod
									  ,Properties.Resources.CoordinateGrade1Trypod};
			foreach (string s in classControl)
			{
				if (s == input)
				{
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// 座標値をデータベースに記録  
        /// </summary>
        /// <param name="coord"></param>
		protected void CoordinateLog(SurveyCoordinate coord)
		{
			// The kind is taken from the class combo's current text at the moment of logging.
			CoordinateLog(this.DataCenter, coord, comboBox_Class.Text);
		}
		internal protected static void CoordinateLog(DataCenter instance, SurveyCoordinate coord, string classText)
		{
			// With no data center nothing is written and no error is raised.
			if (instance == null)
			{
				return;
			}
			// LogStart, LogOutDbCoord and LogEnd must run in this order to bracket a single
			// coordinate record entry.
			LogRecord logrecord = new LogRecord(instance.LogWriter, instance.CurrentStation);

			string kind = CnvKindMark(classText);
            logrecord.LogStart(TagNo.DataCoordinateRecord);
			logrecord.LogOutDbCoord(coord, kind);
			logrecord.LogEnd();
		}

		/// <summary>
		/// データベース用の種別区分を作成する
		/// </summary>
		/// <param name="className"></param>
		/// <returns></returns>
		protected static string CnvKindMark(string className)
		{
			// Maps sixteen of the class texts to a three-letter kind; for example
			// CoordinateClass2BenchMark gives "S2C".
			if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateClass1ControlPoint)
			{
				return "K1C";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateClass2ControlPoint)
			{
				return "K2C";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateClass3ControlPoint)
			{
				return "K3C";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateClass4ControlPoint)
			{
				return "K4C";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateClass1BenchMark)
			{
				return "S1C";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateClass2BenchMark)
			{
				return "S2C";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateClass3BenchMark)
			{
				return "S3C";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateClass4BenchMark)
			{
				return "S4C";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateClassSimplifiedBenchmark)
			{
				return "SSC";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateGrade1Trypod)
			{
				return "T1G";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateGrade2Trypod)
			{
				return "T2G";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateGrade3Trypod)
			{
				return "T3G";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateGrade4Trypod)
			{
				return "T4G";
			}
			else if(className == ObveDex.Mobile.App.Properties.Resources.CoordinateGrade1BenchMark)
			{
				return "S1G";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateGrade2BenchMark)
			{
				return "S2G";
			}
			else if (className == ObveDex.Mobile.App.Properties.Resources.CoordinateGrade3BenchMark)
			{
				return "S3G";
			}
			// The none entry and any text that matches nothing both give an empty kind.
			return "";
		}

		/// <summary>
		/// 最初に入力する座標値のコンボボックスにフォーカスを移す
		/// </summary>
		protected void ComboBoxCoordFirstFocus()
		{
			// Focuses the coordinate box that is first on screen: N in the normal layout, E after
			// ReLocation has swapped them.
			if (!m_ReLocation)
			{
				comboBox_N.Focus();
			}
			else
			{   // 入力順番の逆になっていたら、Eから入力させる
				comboBox_E.Focus();
			}
		}
		/// <summary>
		/// 種別によっての分類
		/// </summary>
		protected enum PointType
		{
			/// <summary>
			/// 種別無し
			/// </summary>
			None,
			/// <summary>
			/// 基準点
			/// </summary>
			BenchMark,
			/// <summary>
			/// 制御点
			/// </summary>
			Control,
		}

		/// <summary>
		/// 種別から種別分類を取得する
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		protected PointType GetPointType(string type)
		{
			// None is tested first; unmatched text also falls through to None, so an unknown class
			// is treated as unclassified.
			if (CheckClassNone(type))
			{
				return (PointType.None);
			}
			if (CheckClassBenchmark(type))
			{
				return (PointType.BenchMark);
			}
			if (CheckClassControlPoint(type))
			{
				return (PointType.Control);
			}
			// あり得ない
			return PointType.None;
		}

		/// <summary>
		/// 入力用座標の値を各コンボボックスにセットする
		/// </summary>
		protected void InitializeComboBoxInputData()
		{
			// CoordInput must be set beforehand. With an empty name, the newest history entry is
			// selected and its incremented form becomes the proposed name.
			if (CoordInput.PointName.Length > 0)
			{
				comboBox_Name.Text = CoordInput.PointName;
			}
			else
			{
				comboBox_Name.SelectFirstStackItem();
				comboBox_Name.Text = PointNameUtility.IncrementPointName(comboBox_Name.Text);
			}
			comboBox_N.Data = CoordInput.Coordinate.N;
			comboBox_E.Data = CoordInput.Coordinate.E;
			comboBox_Z.Data = CoordInput.Coordinate.Z;
			// When this type test passes, N and E are locked, and Z is locked too unless the
			// second test passes; these ReadOnly flags later choose the warnings in
			// CheckInputCoordDataWithPointType.
			if (CoordinateControl.CheckPointTypeT(CoordInput.Type, 352))
			{
				comboBox_N.ReadOnly = true;
				comboBox_E.ReadOnly = true;
				if (!CoordinateControl.CheckPointTypeT(CoordInput.Type, 256))
				{
					comboBox_Z.ReadOnly = true;
				}
			}
			comboBox_Code.Text = CoordInput.PointCode;
			comboBox_Note.Text = CoordInput.Note;
		}

		/// <summary>
		/// Created on first use and kept, so the page is added once and its click handler is
		/// subscribed only once.
		/// </summary>
		private CodeListSelectForm m_CodeList = null;

		private void Event_ButtonCodeList_Click(object sender, EventArgs e)
		{
			try
			{
				// With ShowFlag set the list opens as a modal dialog that is disposed right away;
				// otherwise it is shown as a page in the form's flow.
				if (ShowFlag)
				{
					using (CodeListSelectForm codeListForm = new CodeListSelectForm())
					{
						if (DialogResult.OK == codeListForm.ShowDialog())
						{
							// The current code is pushed to the history before it is replaced, so
							// a code typed by hand is not lost.
							comboBox_Code.WriteStack();
							comboBox_Code.Text = codeListForm.SelectedCode.Code;
						}
					}
				}
				else
				{
					if (m_CodeList == null)
					{
						m_CodeList = new CodeListSelectForm();
						m_CodeList.CoordListClick += new EventHandler(codeListForm_ButtonOK_Click);
						Add(m_CodeList);
					}
					MoveToThePage(m_CodeList);
				}
			}
			catch (System.Exception except)
			{
				ExceptionMessage.Show(except);
			}
		}

		/// <summary>
		/// Raised by the page form and reads the selection from the kept m_CodeList instance.
		/// </summary>
		private void codeListForm_ButtonOK_Click(object sender, EventArgs e)
		{
			comboBox_Code.WriteStack();
			comboBox_Code.Text = m_CodeList.SelectedCode.Code;
		}

		/// <summary>
		/// 座標軸の描画
		/// </summary>
		/// <param name="draw"></param>
		protected override void OnPaintDraw(DrawDraw draw)
		{
			try
			{
				Draw(draw);
			}
			catch (System.Exception except)
			{
				ExceptionMessage.Show(except);
			}
		}

		/// <summary>
		/// Draws the axis legend: a vertical arrow from (20,15) to (20,68) labelled with the first
		/// axis, a horizontal arrow from (15,20) to (80,20) labelled with the second, and the
		/// coordinate system name.
		/// </summary>
		private void Draw(DrawDraw draw)
		{
			draw.DrawLineArrow(new Point(20, 15), new Point(20, 68));
			draw.DrawString(new Point(10, 78), AppResources.GetLabelFirstAxis());
			draw.DrawLineArrow(new Point(15, 20), new Point(80, 20));
			draw.DrawString(new Point(85, 25), AppResources.GetLabelSecondAxis());
			draw.DrawString(new Point(30, 50), AppResources.CoordinateSystem, DrawDraw.TextPosition.Right);
		}

		/// <summary>
		/// ページ読み込み時の処理
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// The base load runs first; in page mode the name history is then read again so it
				// picks up names saved by other pages.
				base.OnPageLoad();
				if (!ShowFlag)
				{
					OnReadPointNameStack();
				}
			}
			catch (System.Exception except)
			{
				ExceptionMessage.Show(except);
			}
		}

		/// <summary>
		/// アクティブ時の処理
		/// </summary>
		protected override void OnActivated()
		{
			// The base activation runs first, then the N/E layout and code visibility are brought
			// in line with the current settings.
			base.OnActivated();
			InitialComboBoxLocation();
			OnInitalCodeVisible();
		}

		/// <summary>
		/// 入力点名の判定結果を表す
		/// </summary>
		public enum PointNameStatus
		{
			/// <summary>
			/// 固有の点名で、重複がないこと
			/// </summary>
			UniquePointName,            
			/// <summary>
			/// 既存の点名と重複させること
			/// </summary>
			ExsitSamePointName,         
			/// <summary>
			/// 上書き処理をすること
			/// </summary>
			OverWrite,                  
		}

        /// <summary>
        /// 入力コード欄を表示するかチェックする。
        /// </summary>
        protected virtual void OnInitalCodeVisible()
        {
            // Settings are read fresh on each call, and one DspCode flag shows or hides the code
            // label, combo box and list button together.
            InportExportPrmIO input = new InportExportPrmIO();
            input.Read();
            label_Code.Visible = input.DspCode;
            comboBox_Code.Visible = input.DspCode;
            button_CodeList.Visible = input.DspCode;
        }

        /// <summary>
        /// スタックを再読み込みした上で選択する。
        /// </summary>
        protected virtual void OnReadPointNameStack()
        {
            // 選択されている点名
            string pt = comboBox_Name.Text;

            // The typed name is saved first and put back after reloading, so the user's current
            // name survives the reload whatever ReadStack does to the text.
            comboBox_Name.JobDepend = true;
            comboBox_Name.ReadStack(IsInputInstrument ? RegKeyInputInstName : RegKeyInputPointName, string.Empty);
            // 最後にセットした点名
            comboBox_Name.Text = pt;
        }
	}
}
