/*
 * Presents and saves the search filters and sort settings used when listing survey coordinates.
 * SortItemData holds the category flags, point-name and code filters, sort key and direction. Its
 * constructor loads the shared sort key and direction through RegistryMgr, ReadSortPrmCoord loads
 * the filter flags from a subkey chosen per CoordSelectModule.Type, and the Write methods store
 * them back. On load the form copies a SortItemData into its controls, first letting static
 * builders swap in locked-down defaults for some point types. On OK it copies the controls back,
 * writes the registry and raises ButtonOK_Click, and when built with a DataCenter it also runs the
 * search through a BaseListForm whose results ListAll exposes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using AppUnit.DataCenter;
using AppUnit.DataCenter.PointList;
using AppUnit.DataCenter.PointList.Dao;
using AppUnit.DataCenter.ProjectData;

using ObveDex.Mobile;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.BgiManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DefineSpace;
using ObveDex.Mobile.SharedData;

namespace ObveDex.Mobile.App
{
	///====================================================================
	///	<summary>
	///		抽出条件画面
	///	</summary>
	///====================================================================
	public class SortPrmSettingsForm : BaseFormNextPrev
	{
		///--------------------------------------------------------------------
		///		enum
		///--------------------------------------------------------------------
		#region enum
		/// <summary>ソートタイプ</summary>
		public enum					SortType				{
			/// <summary>座標ID</summary>
			CoordID						= 0,
			/// <summary>点名</summary>
			PointName					= 1,
		}
		#endregion


		///--------------------------------------------------------------------
		///		クラス
		///--------------------------------------------------------------------
		#region クラス
		/// <summary>
		/// ソートアイテムデータクラス
		/// </summary>
		public class		SortItemData
		{
			/// <summary>
			/// Key for the values every point type shares (sort key and direction). GetRegKey also
			/// returns this same path for AllPoint, DeleatablePoint and any unmapped type, so their
			/// filter flags are stored beside these two values.
			/// </summary>
			private const string		RegKey						= "Settings\\Sort";
			private const string		RegValueWay					= "Way";
			private const string		RegValueUseCC				= "UseCC";
			private const string		RegValueUseSS				= "UseSS";
			private const string		RegValueUseUDF				= "UseUDF";
			private const string		RegValueUseBM				= "UseBM";
			private const string		RegValueUseCP				= "UseCP";
			private const string		RegValueUseEM				= "UseEM";
			private const string		RegValueUsePointName		= "UsePointName";
			private const string		RegValueUseCode				= "UseCode";
			private const string		RegValueDir					= "Direction";

			/// <summary>
			/// The point-name and code filters start off while the six category flags below start
			/// on. ReadSortPrmCoord passes the same 0 and 1 values as its default arguments.
			/// </summary>
			private bool				m_UsePointName				= false;
			private bool				m_UseCode					= false;
			private bool				m_SortOrder					= false;
			private	SortType			m_SortType;

			private bool				m_UseCC						= true;
			private bool				m_UseSS						= true;
			private bool				m_UseUDF					= true;
			private bool				m_UseBM						= true;
			private bool				m_UseCP						= true;
			private bool				m_UseEM						= true;
			private string				m_PointName					= string.Empty;
			private string				m_Code						= string.Empty;
			/// <summary>
			/// The Enable flags only decide whether the form's category check boxes can be toggled.
			/// They are never read from or written to the registry, so only the static builders in
			/// the form change them from true.
			/// </summary>
			private bool				m_EnableCC					= true;
			private bool				m_EnableSS					= true;
			private bool				m_EnableUDF					= true;
			private bool				m_EnableBM					= true;
			private bool				m_EnableCP					= true;
			private bool				m_EnableEM					= true;
			
			///--------------------------------------------------------------------
			///		コンストラクタ
			///--------------------------------------------------------------------
			#region コンストラクタ
			/// <summary>
			/// コンストラクタ
			/// </summary>
			public SortItemData()
			{
				// 抽出条件の設定を取得
				ReadSortPrmCommon();
			}
			#endregion


			///--------------------------------------------------------------------
			///		レジストリから抽出データを取得する
			///--------------------------------------------------------------------
			#region レジストリから抽出データを取得する
			/// <summary>
			/// レジストリから読み込む
			/// </summary>
 			public void ReadSortPrmCommon()
 			{
				int		value	= 0;

				// Any nonzero stored Way selects PointName, so a stored 1 or 2 both give PointName
				// and only 0 gives CoordID.
				value	= (int)RegistryMgr.GetValue( RegKey, RegValueWay, 0 );
				if( value == 0 ) {
					SortType	= SortType.CoordID;
				}
				else {
					SortType	= SortType.PointName;
				}
				// Direction follows the same zero/nonzero rule; nonzero means SortOrder true,
				// which the form shows as the SortOrderHeight radio button.
				value	= (int)RegistryMgr.GetValue( RegKey, RegValueDir, 0 );
				if( value == 0 ) {
					SortOrder	= false;
				}
				else {
					SortOrder	= true;
				}
			}

			/// <summary>
			/// レジストリから読み込む
			/// </summary>
			/// <param name="searchPointType"></param>
			public void ReadSortPrmCoord( CoordSelectModule.Type searchPointType )
			{
				// Each point type reads its flags from its own subkey, e.g. CenterPoint reads
				// Settings\Sort\CenterPoint, so filters chosen for one list do not leak into
				// another unless GetRegKey maps both to the same key.
				string		regKey	= GetRegKey( searchPointType );
				int			value	= 0;

				value	= (int)RegistryMgr.GetValue( regKey, RegValueUseCC, 1 );
				UseCC	= IntToBool( value );

				value	= (int)RegistryMgr.GetValue( regKey, RegValueUseSS, 1 );
				UseSS	= IntToBool( value );

				value	= (int)RegistryMgr.GetValue( regKey, RegValueUseUDF, 1 );
				UseUDF	= IntToBool( value );

				value	= (int)RegistryMgr.GetValue( regKey, RegValueUseBM, 1 );
				UseBM	= IntToBool( value );

				value	= (int)RegistryMgr.GetValue( regKey, RegValueUseCP, 1 );
				UseCP	= IntToBool( value );

				value	= (int)RegistryMgr.GetValue( regKey, RegValueUseEM, 1 );
				UseEM	= IntToBool( value );

				// Only the on/off state of the name and code filters is stored. The filter text
				// itself is not read here, so PointName and Code keep whatever the object already
				// holds.
				value	= (int)RegistryMgr.GetValue( regKey, RegValueUsePointName, 0 );
				UsePointName	= IntToBool( value );

				value	= (int)RegistryMgr.GetValue( regKey, RegValueUseCode, 0 );
				UseCode	= IntToBool( value );
			}

			/// <summary>
			/// intをboolに変換する
			/// </summary>
			/// <param name="input"></param>
			/// <returns></returns>
			private bool IntToBool( int input )
			{
				// Any nonzero value counts as true, e.g. -1 and 2 both give true.
				if( input == 0 )
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// レジストリキー生成
			/// </summary>
			/// <param name="searchPointType"></param>
			/// <returns></returns>
			private string GetRegKey( CoordSelectModule.Type searchPointType )
			{
				// Path.Combine joins the parts with the platform separator, so CenterPoint yields
				// Settings\Sort\CenterPoint on Windows, the same form RegKey has.
				string		parent			= "Settings";

				switch( searchPointType )
				{
					case CoordSelectModule.Type.AllPoint:
						return Path.Combine( parent, "Sort" );
					case CoordSelectModule.Type.AllPointControl:
						return Path.Combine( parent, "Sort\\ControlJob" );
					case CoordSelectModule.Type.CenterPoint:
						return Path.Combine( parent, "Sort\\CenterPoint" );
					case CoordSelectModule.Type.ControlAndBMPoint:
						return Path.Combine( parent, "Sort\\ControlAndBMPoint" );
					case CoordSelectModule.Type.ExceptionRoadPoint:
						return Path.Combine( parent, "Sort\\ExceptionRoadPoint" );
					// DeleatablePoint maps to the plain Sort key and so shares its filter flags
					// with AllPoint.
					case CoordSelectModule.Type.DeleatablePoint:
						return Path.Combine( parent, "Sort" );
					case CoordSelectModule.Type.OfficePrint:
						return Path.Combine( parent, "Sort\\OfficePrint" );
					case CoordSelectModule.Type.StakeoutList:	// 杭打ち一覧
						return Path.Combine( parent, "Sort\\StakeoutList" );
				}

				// Types without a case fall back to the plain Sort key as well.
				return Path.Combine( parent, "Sort" );
			}
			#endregion


			///--------------------------------------------------------------------
			///		レジストリに抽出条件を書き込む
			///--------------------------------------------------------------------
			#region レジストリに抽出条件を書き込む
			/// <summary>
			/// レジストリに書き込む
			/// </summary>
			public void WriteSortPrmCommon()
			{
 				int				value			= 0;

 				// This is the inverse of ReadSortPrmCommon: CoordID is stored as 0 and the other
 				// sort type as 1. The value always goes into the shared RegKey, whatever point
 				// type the form was opened for.
 				if( SortType == SortType.CoordID ) {
					value						= 0;
 				}
 				else {
					value						= 1;
 				}
				RegistryMgr.SetValue( RegKey, RegValueWay, value );

				// SortOrder false is stored as 0 and true as 1, which the zero/nonzero rule on
				// reading maps back unchanged.
				if( SortOrder == false ) {
					value						= 0;
 				}
 				else {
					value						= 1;
 				}
				RegistryMgr.SetValue( RegKey, RegValueDir, value );
			}

			/// <summary>
			/// レジストリに書き込む
			/// </summary>
			/// <param name="searchPointType"></param>
			public void WriteSortPrmCoord( CoordSelectModule.Type searchPointType )
			{
				// Writes to the same subkey that ReadSortPrmCoord reads for this type, so the
				// choices made on OK come back the next time the form opens for that type. Only
				// the Use flags are stored.
				string		regKey	= GetRegKey( searchPointType );
				int			value	= 0;

				value				= BoolToInt( UseCC );
				RegistryMgr.SetValue( regKey, RegValueUseCC, value );

				value				= BoolToInt( UseSS );
				RegistryMgr.SetValue( regKey, RegValueUseSS, value );

				value				= BoolToInt( UseUDF );
				RegistryMgr.SetValue( regKey, RegValueUseUDF, value );

				value				= BoolToInt( UseBM );
				RegistryMgr.SetValue( regKey, RegValueUseBM, value );

				value				= BoolToInt( UseCP );
				RegistryMgr.SetValue( regKey, RegValueUseCP, value );

				value				= BoolToInt( UseEM );
				RegistryMgr.SetValue( regKey, RegValueUseEM, value );

				value				= BoolToInt( UsePointName );
				RegistryMgr.SetValue( regKey, RegValueUsePointName, value );

				value				= BoolToInt( UseCode );
				RegistryMgr.SetValue( regKey, RegValueUseCode, value );
			}

			/// <summary>
			/// レジストリ書き込みの際にboolをintに変換する
			/// </summary>
			/// <param name="input"></param>
			/// <returns></returns>
			private int BoolToInt( bool input )
			{
				// Stores true as 1 and false as 0, which IntToBool maps back to the same bool.
				if( !input )
				{
					return 0;
				}
				return 1;
			}
			#endregion


			///--------------------------------------------------------------------
			///		プロパティ
			///--------------------------------------------------------------------
			#region プロパティ
			public bool	UseCC	{
				get	{
					return m_UseCC;
				}
				set	{
					m_UseCC = value;
				}
			}
			public bool	UseSS	{
				get	{
					return m_UseSS;
				}
				set	{
					m_UseSS = value;
				}
			}
			public bool	UseUDF	{
				get	{
					return m_UseUDF;
				}
				set	{
					m_UseUDF = value;
				}
			}
			public bool	UseBM	{
				get	{
					return m_UseBM;
				}
				set	{
					m_UseBM = value;
				}
			}
			public bool	UseCP	{
				get	{
					return m_UseCP;
				}
				set	{
					m_UseCP = value;
				}
			}
			public bool	UseEM	{
				get	{
					return m_UseEM;
				}
				set	{
					m_UseEM = value;
				}
			}
			public bool	UsePointName	{
				get	{
					return m_UsePointName;
				}
				set	{
					m_UsePointName = value;
				}
			}
			/// <summary>
			/// Filter text for point names. The form fills it from the combo box, and GetCenterData
			/// and GetDeleatablePoint restore it from static fields.
			/// </summary>
			public string PointName	{
				get	{
					return m_PointName;
				}
				set	{
					m_PointName = value;
				}
			}
			public bool	UseCode	{
				get	{
					return m_UseCode;
				}
				set	{
					m_UseCode = value;
				}
			}
			/// <summary>
			/// Filter text for codes. It is taken from the code combo on OK and is not stored in
			/// the registry.
			/// </summary>
			public string Code	{
				get	{
					return m_Code;
				}
				set	{
					m_Code = value;
				}
			}
			/// <summary>
			/// false pairs with the SortOrderLow radio button and true with SortOrderHeight, both
			/// when loading and when saving.
			/// </summary>
			public bool	SortOrder	{
				get	{
					return m_SortOrder;
				}
				set	{
					m_SortOrder = value;
				}
			}
			/// <summary>
			/// CoordID pairs with radioButton_SortCoordID and PointName with
			/// radioButton_SortPointName.
			/// </summary>
			public SortType	SortType	{
				get	{
					return m_SortType;
				}
				set	{
					m_SortType = value;
				}
			}
			public bool	EnableCC	{
				get { return m_EnableCC; }
				set	{ m_EnableCC = value; }
			}
			public bool	EnableSS	{
				get { return m_EnableSS; }
				set	{ m_EnableSS = value; }
			}
			public bool	EnableUDF	{
				get { return m_EnableUDF; }
				set	{ m_EnableUDF = value; }
			}
			public bool	EnableBM	{
				get { return m_EnableBM; }
				set	{ m_EnableBM = value; }
			}
			public bool	EnableCP	{
				get { return m_EnableCP; }
				set	{ m_EnableCP = value; }
			}
			public bool	EnableEM	{
				get { return m_EnableEM; }
				set	{ m_EnableEM = value; }
			}
			#endregion
		}
		#endregion

		/// <summary>ソートアイテムデータ</summary>
		private SortItemData			m_SortItem;
		/// <summary>ソート対象の座標種別</summary>
		private CoordSelectModule.Type	m_SearchPointType	= CoordSelectModule.Type.AllPoint;
		/// <summary>地図に表示するかどうか</summary>
		private	bool					m_IsMap;
		/// <summary>OKが押された際に画面を閉じない</summary>
		private bool					m_BlockClose_AfterOKButton;
		/// <summary>
		/// Code list page. It is created on the first click of the code button in page mode and
		/// reused afterwards, so its CoordListClick handler is attached only once.
		/// </summary>
		private CodeListSelectForm		m_CodeList;
		/// <summary>
		/// Static, so the last point name entered for CenterPoint outlives this form and is shared
		/// by every instance in the process. It is never written to the registry.
		/// </summary>
		private static string			m_PointNameCenter		= string.Empty;
		/// <summary>
		/// Same as above for DeleatablePoint lists.
		/// </summary>
		private static string			m_PointNameDeletable    = string.Empty;
		/// <summary>
		/// Set after the first activation in page mode, so OnActivated runs the load logic only
		/// once per instance.
		/// </summary>
		private bool					m_Flag;
		/// <summary>
		/// Set after the first paint in dialog mode, so the initial focus is applied only once.
		/// </summary>
		private bool					m_OnPaintFlag;
		/// <summary>
		/// Only the DataCenter constructor creates this. With the parameterless constructor it
		/// stays null, and OK and Search then skip the list refresh.
		/// </summary>
		private BaseListForm			m_BaseListForm;

		///====================================================================
		///	<summary>
		///		抽出設定画面
		///	</summary>
		///====================================================================
		public SortPrmSettingsForm()
		{
			InitializeComponent();

			if( DesignSupport.IsDesignMode ) {
				return;
			}

			// The group boxes and panel take the form's background color at runtime, replacing the
			// SystemColors.Control value set in InitializeComponent.
			groupBox_SortOrder.BackColor		= BackColor;
			groupBox_SortWay.BackColor			= BackColor;

			button_Code.Icon					= AppResources.LoadIcon( IconType.FileFolderOpen );
			// Loads the combo's stored entries under this key with an empty default. The OK
			// handler saves them back through WriteStack.
			comboBox_PointName.ReadStack( @"Coordinate\Sort\PointName", string.Empty );
			comboBox_Code.ReadStack( @"Coordinate\Sort\CodeFrom", string.Empty );

			panel_SortWay.BackColor				= BackColor;
		}

		///====================================================================
		///	<summary>
		///		ソートアイテムデータ
		///	</summary>
		///====================================================================
		public SortItemData SortItem	{
			// The caller assigns this before loading; GetSortItemData does nothing when it is
			// null. For CenterPoint, ExceptionRoadPoint and ControlAndBMPoint, loading replaces it
			// with a new instance, so a reference the caller kept from before no longer matches
			// the form's item.
			get { return m_SortItem; }
			set { m_SortItem = value; }
		}

		///====================================================================
		///	<summary>
		///		ソートタイプ
		///	</summary>
		///====================================================================
		public CoordSelectModule.Type SearchPointType	{
			// Chooses the registry subkey, the default builder used on load and some label texts.
			// It starts as AllPoint.
			get { return m_SearchPointType; }
			set { m_SearchPointType = value; }
		}

		/// <summary>地図に表示するかどうか</summary>
		public bool IsMap	{
			get { return m_IsMap; }
			set { m_IsMap = value; }
		}
        /// <summary>OKが押された際に画面を閉じない</summary>
        public bool BlockClose_AfterOKButton {
            // When true, OK saves the settings and notifies listeners but leaves the form open.
            get { return m_BlockClose_AfterOKButton; }
            set { m_BlockClose_AfterOKButton = value; }
        }

		/// <summary>
		/// Raised after the controls have been copied to SortItem and written to the registry,
		/// before the list refresh and the close.
		/// </summary>
		public event EventHandler	ButtonOK_Click;

		///====================================================================
		///	<summary>
		///		フォーム Load イベント
		///	</summary>
		///====================================================================
		private void Event_Load( object sender, EventArgs e )
		{
			try
			{
				if( DesignSupport.IsDesignMode ) {
					return;
				}

				// ソートアイテムデータ
				GetSortItemData();

				// 点名チェックボックス
				checkBox_PointName_CheckStateChanged( this, EventArgs.Empty );
				// Both check-state handlers are run by hand so the combos' enabled state matches
				// the loaded check boxes. Assigning a Checked value equal to the current one
				// raises no change event, so the wiring alone would not do this.
				checkBox_Code_CheckStateChanged( this, EventArgs.Empty );

				if( ( SearchPointType != CoordSelectModule.Type.AllPoint )
					|| ( SearchPointType != CoordSelectModule.Type.AllPointControl )
					|| ( SearchPointType != CoordSelectModule.Type.OfficePrint )
					|| ( SearchPointType != CoordSelectModule.Type.StakeoutList ) ) {
					// Copies the Enable flags onto the category check boxes. Items that kept the
					// default flags leave every box enabled, while the builders lock some boxes,
					// e.g. all six for CenterPoint.
					checkBoxBM.Enabled		= SortItem.EnableBM;
					checkBoxCC.Enabled		= SortItem.EnableCC;
					checkBoxCP.Enabled		= SortItem.EnableCP;
					checkBoxEM.Enabled		= SortItem.EnableEM;
					checkBoxSS.Enabled		= SortItem.EnableSS;
					checkBoxUDF.Enabled		= SortItem.EnableUDF;
				}
				if( SearchPointType == CoordSelectModule.Type.CenterPoint ) {
					// CenterPoint lists relabel the first sort option with the cumulative text
					// resource.
					radioButton_SortCoordID.Text	 = Properties.Resources.ListView_Cumulative;
				}

				// 初期焦点設定
				SetInitializeSIP_Focus();

				// 地図から表示した場合はタブを限定する
				if( IsMap ) {
					// When the form is opened from the map, only the first tab is kept and the
					// name and code filters are frozen in the state that was loaded.
					if( tabControl.TabPages.Count == 2 ) {
						tabControl.TabPages.RemoveAt( 1 );
					}
					checkBox_Code.Enabled		= false;
					checkBox_PointName.Enabled	= false;
				}
				// The alignment is applied after the possible tab removal, so it works on the
				// final set of tabs.
				SetTabAlignment( tabControl );
			}
			catch( Exception exp )
			{
				// Exceptions are shown to the user rather than escaping the event handler; the
				// other handlers follow the same pattern.
				ExceptionMessage.Show( exp );
			}
		}

		///====================================================================
		///	<summary>
		///		点名チェックボックス CheckStateChanged イベント
		///	</summary>
		///====================================================================
		private void Event_CheckBoxPointName_CheckStateChanged( object sender, EventArgs e )
		{
			try
			{
				// The name combo follows its check box, and ticking the box moves the focus
				// straight into the combo.
				comboBox_PointName.Enabled	= checkBox_PointName.Checked;

				if( checkBox_PointName.Checked ) {
					comboBox_PointName.Focus();
				}
			}
			catch( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}

		///====================================================================
		///	<summary>
		///		コードチェックボックス CheckStateChanged イベント
		///	</summary>
		///====================================================================
		private void Event_CheckBoxCode_CheckStateChanged( object sender, EventArgs e )
		{
			try
			{
				// The code list button is enabled and disabled together with the code combo.
				comboBox_Code.Enabled		= checkBox_Code.Checked;
				button_Code.Enabled			= checkBox_Code.Checked;

				if( checkBox_Code.Checked ) {
					comboBox_Code.Focus();
				}

			}
			catch( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}

		///====================================================================
		///	<summary>
		///		閉じるボタン Click イベント
		///	</summary>
		///====================================================================
		private void Event_ButtonCancel_Click( object sender, EventArgs e )
		{
			try
			{
				// Cancel closes without copying the controls back, so neither SortItem nor the
				// registry changes.
				Close();
			}
			catch( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}

		///====================================================================
		///	<summary>
		///		OK ボタン Click イベント
		///	</summary>
		///====================================================================
		private void Event_ButtonOK_Click( object sender, EventArgs e )
		{
			try
			{
				// SortItem and the registry are updated first, so ButtonOK_Click subscribers and
				// AddAllList both see the new settings.
				SetSortItemData();

				// The combo histories are saved only on OK.
				WriteStack();

				// 抽出設定の取得
				if( ButtonOK_Click != null ) {
					ButtonOK_Click( this, EventArgs.Empty );
				}

				// 内部処理である場合は
				if ( m_BaseListForm != null ) {
					// On a form built with a DataCenter, the list is also rebuilt here from the
					// updated SortItem.
					m_BaseListForm.AddAllList( SortItem );
				}

				// OK押下時に画面を閉じるかのフラグ
				// trueは閉じない
				if( BlockClose_AfterOKButton ) {
					return;
				}

				// ShowFlag chooses between the dialog close (CloseOK) and the plain Close used
				// when the form is shown as a page.
				if( ShowFlag ) {
					CloseOK();
				}
				// 閉じる
				else {
					Close();
				}
			}
			catch( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}

		/// <summary>
		/// 点名とコードをそれぞれスタックする
		/// </summary>
		private void WriteStack()
		{
			comboBox_PointName.WriteStack();
			comboBox_Code.WriteStack();
		}

		///====================================================================
		///	<summary>
		///		一覧 Click イベント
		///	</summary>
		///====================================================================
		private void Event_ButtonCodeList_Click( object sender, EventArgs e )
		{
			try
			{
				// Dialogで開く
				if( ShowFlag )
				{
					// In dialog mode a fresh code list is shown modally and disposed afterwards. A
					// chosen code replaces the combo text only when that dialog returns OK.
					using( var form = new CodeListSelectForm() )
					{
						if( DialogResult.OK == form.ShowDialog() )
						{
							comboBox_Code.Text	= form.SelectedCode.Code;
						}
					}
				}
				// Pageで開く
				else
				{
					// In page mode the list is created once, registered with Add and then
					// navigated to. Its CoordListClick later fills the code combo through
					// codeListForm_ButtonOK_Click.
					if( m_CodeList == null )
					{
						m_CodeList			= new CodeListSelectForm();
						m_CodeList.CoordListClick	+= new EventHandler( codeListForm_ButtonOK_Click );
						Add( m_CodeList );
					}
					MoveToThePage( m_CodeList );
				}
			}
			catch( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}

		///====================================================================
		///	<summary>
		///		フォーム ButtonOK Click イベント
		///	</summary>
		///====================================================================
		private void codeListForm_ButtonOK_Click( object sender, EventArgs e )
		{
			// Reads from the cached page instance, which already exists whenever this handler is
			// attached.
			comboBox_Code.Text		= m_CodeList.SelectedCode.Code;
		}

		///====================================================================
		///	<summary>
		///		ラジオボタンソート CheckedChanged イベント
		///	</summary>
		///====================================================================
		private void Event_RadioButtonSortWay_CheckedChanged( object sender, EventArgs e )
		{
			try
			{
				// The order buttons are relabelled to suit the sort key. For CoordID they use
				// start/end wording on CenterPoint and new/old wording elsewhere; for point names
				// they use the FromA and FromZ texts.
				if( radioButton_SortCoordID.Checked ) {
					if( SearchPointType == CoordSelectModule.Type.CenterPoint ) {
						radioButton_SortOrderLow.Text		= AppResources.SortOrderTitle_FromStart;
						radioButton_SortOrderHeight.Text	= AppResources.SortOrderTitle_FromEnd;
					}
					else {
						radioButton_SortOrderLow.Text		= AppResources.SortOrderTitle_New;
						radioButton_SortOrderHeight.Text	= AppResources.SortOrderTitle_Old;
					}
				}
				else {
					radioButton_SortOrderLow.Text		= AppResources.SortOrderTitle_FromA;
					radioButton_SortOrderHeight.Text	= AppResources.SortOrderTitle_FromZ;
				}
			}
			catch( Exception exp )
			{
				ExceptionMessage.Show( exp );
			}
		}
		///====================================================================
		///	<summary>
		///		タブ選択 SelectedIndexChanged イベント
		///	</summary>
		///====================================================================

		private void Event_TtabControl_SelectedIndexChanged( object sender, EventArgs e )
		{
			try {
				// Only the first tab holds the filter inputs. The focus choice uses SortItem's
				// loaded flags rather than the current check boxes, so a box ticked but not yet
				// confirmed with OK does not draw the focus.
				if( tabControl.SelectedIndex == 0 ) {
					if( SortItem.UsePointName ) {
						comboBox_PointName.Focus();
					}
					else {
						if( !( SortItem.UsePointName ) && SortItem.UseCode ) {
							comboBox_Code.Focus();
						}
					}
				}
			}
			catch( Exception exp ) {
				ExceptionMessage.Show( exp );
			}
		}

		/// <summary>
		/// OnActivatedのオーバーライド。
		/// </summary>
		protected override void OnActivated()
		{
			// In page mode the first activation runs the load logic and later activations only
			// restore the initial focus. In dialog mode OnPaint handles the focus instead.
			base.OnActivated();

			if( !ShowFlag )
			{
				// 初回のみ
				if( !m_Flag ) {
					form_Load( this, EventArgs.Empty );
					m_Flag = true;
				}
				else {
					SetInitializeSIP_Focus();
				}
			}
		}

		/// <summary>
		/// OnPaintのオーバーライド。
        /// 画面表示後に表示確認
		/// </summary>
		protected override void OnPaint()
		{
			// ダイアログ表示の場合
			base.OnPaint();
			// In dialog mode the initial focus is set on the first paint only, so later repaints
			// do not pull the focus back.
			if( ShowFlag && !m_OnPaintFlag) {
				SetInitializeSIP_Focus();
				m_OnPaintFlag = true;
			}
		}

		#region 抽出条件のデフォルト設定
		/// <summary>
		/// 例外道路点の座標設定
		/// </summary>
		/// <returns>SortItemDataをまとめて返します</returns>
		internal static SortItemData GetExceptionRoadPointData()
		{
			// Unlike the other builders this one never calls ReadSortPrmCoord. CC, CP, SS and UDF
			// therefore take their field defaults (on and editable), BM and EM are forced off and
			// locked, and PointName and Code start empty.
			SortItemData		item				= new SortItemData();

            // 海外版対応　点名から道路点を探してくると海外設定ではＭＩＲが多くなってしまうので　座標属性で探すように
            item.EnableCC    = true;
            item.EnableCP    = true;
            item.EnableSS    = true;
            item.EnableUDF   = true;
            item.UseBM         = false;
            item.EnableBM      = false;
            item.UseEM         = false;
            item.EnableEM      = false;
			return item;
		}

		/// <summary>
		/// 中心点の座標設定.
		/// </summary>
		/// <returns>SortItemDataをまとめて返します</returns>
		internal static SortItemData GetCenterData()
		{
			SortItemData		item				= new SortItemData();
			// Starts from the stored CenterPoint flags so the name and code toggles survive; the
			// category flags are overridden below.
			item.ReadSortPrmCoord( CoordSelectModule.Type.CenterPoint );

			// The name text comes back from the static copy only when the name filter is on,
			// because the registry holds only the toggle.
			if( item.UsePointName )
				item.PointName					= m_PointNameCenter;

			// All six categories end up locked, with EM forced on and the rest off; e.g. a stored
			// UseCC of 1 still ends up false.
			item.UseCC							= false;
			item.EnableCC						= false;

			item.UseCP							= false;
			item.EnableCP						= false;

			item.UseSS							= false;
			item.EnableSS						= false;

			item.UseUDF							= false;
			item.EnableUDF						= false;

			item.UseBM							= false;
			item.EnableBM						= false;

			item.UseEM							= true;
			item.EnableEM						= false;

			return item;
		}

		/// <summary>
		/// 制御点とBM点の座標設定
		/// </summary>
		/// <returns>SortItemDataをまとめて返します</returns>
		internal static SortItemData GetControlAndBMData()
		{
			SortItemData		item				= new SortItemData();
			// CP and BM keep their stored on/off values and stay editable, while CC, SS, UDF and
			// EM are forced off and locked.
			item.ReadSortPrmCoord( CoordSelectModule.Type.ControlAndBMPoint );

			item.UseCC							= false;
			item.EnableCC						= false;

			item.EnableCP						= true;

			item.UseSS							= false;
			item.EnableSS						= false;

			item.UseUDF							= false;
			item.EnableUDF						= false;

			item.EnableBM						= true;

			item.UseEM							= false;
			item.EnableEM						= false;

			return item;
		}

		/// <summary>
		/// 削除可能点の座標設定
		/// </summary>
		/// <returns>SortItemDataをまとめて返します</returns>
		internal static SortItemData GetDeleatablePoint()
		{
			SortItemData		item				= new SortItemData();
			// Only CP, BM and EM are forced off and locked here. CC, SS and UDF keep their stored
			// values and their default enabled state.
			item.ReadSortPrmCoord( CoordSelectModule.Type.DeleatablePoint );

			if( item.UsePointName )
				item.PointName					= m_PointNameDeletable;

			item.UseCP							= false;
			item.EnableCP						= false;

			item.UseBM							= false;
			item.EnableBM						= false;

			item.UseEM							= false;
			item.EnableEM						= false;

			return item;
		}
		#endregion

		#region コンボボックスのセット
		/// <summary>
		/// コンボボックスのセット
		/// </summary>
		internal void SetInitializeComboBox()
		{
			// 登録されている座標
			if( m_SortItem.PointName != string.Empty ) {
				// For a non-empty name or code the matching combo selects its first stored entry;
				// an empty value leaves that combo untouched.
				comboBox_PointName.SelectFirstStackItem();
			}
			if( m_SortItem.Code != string.Empty ) {
				comboBox_Code.SelectFirstStackItem();
			}
		}
		#endregion

		/// <summary>
		/// 初期焦点設定
		/// </summary>
		internal void SetInitializeSIP_Focus()
		{
			// On the filter tab the name combo gets the focus if its filter is on, otherwise the
			// code combo gets it if that filter is on. The two conditions exclude each other, so
			// at most one Focus call runs. On any other tab SIPClose is called instead.
			if( tabControl != null ) {
				if( tabControl.SelectedIndex == 0 ) {
					if( SortItem.UsePointName ) {
						comboBox_PointName.Focus();
					}
					if( !( SortItem.UsePointName ) && SortItem.UseCode ) {
						comboBox_Code.Focus();
					}
				}
				else {
					SIPClose();
				}
			}
		}
		/// <summary>
		/// ソートアイテムからデータをフォームに移す
		/// </summary>
		private void GetSortItemData()
		{
			if( SortItem != null ) {
				// The per-type flags are loaded into the current item first. For the three types
				// handled in ReadSortItemData that item is then replaced, so these values remain
				// only for the other types.
				SortItem.ReadSortPrmCoord( SearchPointType );
				ReadSortItemData();
				checkBoxBM.Checked						= SortItem.UseBM;
				checkBoxCC.Checked						= SortItem.UseCC;
				checkBoxCP.Checked						= SortItem.UseCP;
				checkBoxEM.Checked						= SortItem.UseEM;
				checkBoxSS.Checked						= SortItem.UseSS;
				checkBoxUDF.Checked						= SortItem.UseUDF;
				checkBox_PointName.Checked				= SortItem.UsePointName;
				// The combo text comes straight from SortItem. After a builder replaces the item,
				// Code is empty and PointName is empty unless GetCenterData restored it from the
				// static field.
				comboBox_PointName.Text					= SortItem.PointName;
				checkBox_Code.Checked					= SortItem.UseCode;
				comboBox_Code.Text						= SortItem.Code.ToString();

				if( SortItem.SortType == SortType.CoordID )
				{
					radioButton_SortCoordID.Checked		= true;
				}
				else
				{
					radioButton_SortPointName.Checked	= true;
				}

				// Called directly so the order labels match the loaded sort key even when setting
				// Checked raised no change event.
				radioButton_SortWay_CheckedChanged( this, EventArgs.Empty );

				if( SortItem.SortOrder == false )
				{
					radioButton_SortOrderLow.Checked	= true;
				}
				else
				{
					radioButton_SortOrderHeight.Checked	= true;
				}
			}
		}

		/// <summary>
		/// 呼び出される画面によって初期設定を行う
		/// </summary>
		private void ReadSortItemData()
		{
			// Only CenterPoint, ExceptionRoadPoint and ControlAndBMPoint get a rebuilt item; every
			// other type keeps the SortItem the caller assigned.
			switch( SearchPointType ) {
				case CoordSelectModule.Type.CenterPoint:
					SortItem	= GetCenterData();
					break;
				case CoordSelectModule.Type.ExceptionRoadPoint:
					SortItem	= GetExceptionRoadPointData();
					break;
				case CoordSelectModule.Type.ControlAndBMPoint:
					SortItem	= GetControlAndBMData();
					break;
			}
		}

		/// <summary>
		/// フォームからソートアイテムにデータを移す
		/// </summary>
		private void SetSortItemData()
		{
			if( SortItem != null ) {
				SortItem.UseBM							= checkBoxBM.Checked;
				SortItem.UseCC							= checkBoxCC.Checked;
				SortItem.UseCP							= checkBoxCP.Checked;
				SortItem.UseEM							= checkBoxEM.Checked;
				SortItem.UseSS							= checkBoxSS.Checked;
				SortItem.UseUDF							= checkBoxUDF.Checked;
				SortItem.UsePointName					= checkBox_PointName.Checked;
				SortItem.PointName						= comboBox_PointName.Text;
				// For CenterPoint and DeleatablePoint the point name is also kept in a static
				// field, so their builders can restore it the next time the form opens.
				if( SearchPointType == CoordSelectModule.Type.CenterPoint ) {
					m_PointNameCenter					= comboBox_PointName.Text;
				}
				if( SearchPointType == CoordSelectModule.Type.DeleatablePoint ) {
					m_PointNameDeletable				= comboBox_PointName.Text;
				}
				SortItem.UseCode						= checkBox_Code.Checked;
				SortItem.Code							= comboBox_Code.Text;

				// The radio buttons map back exactly as GetSortItemData set them: CoordID or
				// PointName for the key, and Low as false or Height as true for the order.
				if( radioButton_SortCoordID.Checked )
				{
					SortItem.SortType					= SortType.CoordID;
				}
				else
				{
					SortItem.SortType					= SortType.PointName;
				}
				if( radioButton_SortOrderLow.Checked )
				{
					SortItem.SortOrder					= false;
				}
				else
				{
					SortItem.SortOrder					= true;
				}

				// Both registry writes happen on every OK, saving the shared sort settings and
				// this type's filter flags; the Enable flags are not saved.
				SortItem.WriteSortPrmCommon();
				SortItem.WriteSortPrmCoord( SearchPointType );
			}
		}

		/// <summary>
		/// These thin wrappers are the handlers wired in InitializeComponent, and each one forwards
		/// to the matching Event_ method.
		/// </summary>
		private void form_Load( object sender, EventArgs e )
		{
			Event_Load( sender, e );
		}

		private void checkBox_PointName_CheckStateChanged( object sender, EventArgs e )
		{
			Event_CheckBoxPointName_CheckStateChanged( sender, e );
		}

		private void checkBox_Code_CheckStateChanged( object sender, EventArgs e )
		{
			Event_CheckBoxCode_CheckStateChanged( sender, e );
		}

		private void form_ButtonCancel_Click( object sender, EventArgs e )
		{
			Event_ButtonCancel_Click( sender, e );
		}

		private void form_ButtonOK_Click( object sender, EventArgs e )
		{
			Event_ButtonOK_Click( sender, e );
		}

		private void button_Code_Click( object sender, EventArgs e )
		{
			Event_ButtonCodeList_Click( sender, e );
		}

		/// <summary>
		/// Only radioButton_SortCoordID has this handler attached. Both sort-key buttons sit in one
		/// group box, so switching to either one changes CoordID's Checked state and raises this
		/// event.
		/// </summary>
		private void radioButton_SortWay_CheckedChanged( object sender, EventArgs e )
		{
			Event_RadioButtonSortWay_CheckedChanged( sender, e );
		}

		private void tabControl_SelectedIndexChanged( object sender, EventArgs e )
		{
			Event_TtabControl_SelectedIndexChanged( sender, e );
		}

        /// <summary>内部で検索する場合は、ここから処理</summary>
        public SortPrmSettingsForm( DataCenter dc )
        {
            // Repeats the parameterless constructor's setup without the design-mode check and
            // applies the tab alignment at once. It also creates the BaseListForm that Search, OK
            // and ListAll rely on.
            InitializeComponent();
            SetTabAlignment( tabControl );
            groupBox_SortOrder.BackColor = BackColor;
            groupBox_SortWay.BackColor = BackColor;
            button_Code.Icon = AppResources.LoadIcon( IconType.FileFolderOpen );
            comboBox_PointName.ReadStack( @"Coordinate\Sort\PointName", string.Empty );
            comboBox_Code.ReadStack( @"Coordinate\Sort\CodeFrom", string.Empty );

            panel_SortWay.BackColor = BackColor;

            if( m_BaseListForm == null ) {
                m_BaseListForm = new BaseListForm( dc );
            }
        }

        /// <summary>検索を実行</summary>
        public void Search()
        {
            // Runs the search with whatever SortItem the caller assigned, without showing the
            // form. This path does not run the load logic that may rebuild the item.
            if( m_BaseListForm != null ) {
                m_BaseListForm.AddAllList( SortItem );
            }
        }

        /// <summary>
        /// 呼び出し元で、検索された情報を使う場合はこのリストを使ってください。
        /// </summary>
        public List<SurveyCoordinate> ListAll {
            get {
                // Each read builds a new list by converting every BaseListForm entry with
                // CoordinateControl.ConvertToSurveyCoordinate. Without a BaseListForm the list is
                // empty.
                var src = new List<SurveyCoordinate>();

                // 検索条件を取得
                if( m_BaseListForm != null ) {
                    // 全点（すべての座標は下記になっている）
                    foreach( BaseListForm.CoordinateAllList item in m_BaseListForm.ListAll ) {
                        var scrd = CoordinateControl.ConvertToSurveyCoordinate( item.CoordBase );
                        src.Add( scrd );
                    }
                }
                return src;
            }
        }

		#region デザイナ
		/// <summary>
		/// Container for the components created with it, such as the two ComboBoxString controls;
		/// Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer		components;
		private System.Windows.Forms.CheckBox			checkBoxCP;
		private System.Windows.Forms.CheckBox			checkBox_Code;
		private System.Windows.Forms.CheckBox			checkBox_PointName;
		private System.Windows.Forms.CheckBox			checkBoxUDF;
		private System.Windows.Forms.CheckBox			checkBoxEM;
		private System.Windows.Forms.CheckBox			checkBoxCC;
		private System.Windows.Forms.CheckBox			checkBoxSS;
		private System.Windows.Forms.CheckBox			checkBoxBM;
		private ComboBoxString							comboBox_PointName;
		private ComboBoxString							comboBox_Code;
		private System.Windows.Forms.TabControl			tabControl;
		private System.Windows.Forms.TabPage			tabPage_Serach;
		private System.Windows.Forms.TabPage			tabPage_Sort;
		private BaseButton								button_Code;
		private BaseGroupBox							groupBox_SortWay;
		private System.Windows.Forms.RadioButton		radioButton_SortPointName;
		private System.Windows.Forms.RadioButton		radioButton_SortCoordID;
		private System.Windows.Forms.Panel				panel_SortWay;
		private System.Windows.Forms.RadioButton		radioButton_SortOrderHeight;
		private System.Windows.Forms.RadioButton		radioButton_SortOrderLow;
		private BaseGroupBox							groupBox_SortOrder;

		/// <summary>
		/// 使用中のリソースを破棄する
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only during an explicit dispose, and the base class then
			// releases the rest.
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// コンポーネントの初期化
		/// </summary>
		private void InitializeComponent()
		{
			components							= new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager	resources	= new System.ComponentModel.ComponentResourceManager( typeof( SortPrmSettingsForm ) );
			checkBoxCP							= new System.Windows.Forms.CheckBox();
			checkBoxBM							= new System.Windows.Forms.CheckBox();
			checkBoxSS							= new System.Windows.Forms.CheckBox();
			checkBoxCC							= new System.Windows.Forms.CheckBox();
			checkBoxEM							= new System.Windows.Forms.CheckBox();
			checkBoxUDF							= new System.Windows.Forms.CheckBox();
			checkBox_PointName					= new System.Windows.Forms.CheckBox();
			checkBox_Code						= new System.Windows.Forms.CheckBox();
			comboBox_PointName					= new ComboBoxString( components );
			comboBox_Code						= new ComboBoxString( components );
			tabControl							= new System.Windows.Forms.TabControl();
			tabPage_Serach						= new System.Windows.Forms.TabPage();
			button_Code							= new BaseButton();
			tabPage_Sort						= new System.Windows.Forms.TabPage();
			panel_SortWay						= new System.Windows.Forms.Panel();
			radioButton_SortOrderHeight			= new System.Windows.Forms.RadioButton();
			radioButton_SortOrderLow			= new System.Windows.Forms.RadioButton();
			groupBox_SortOrder					= new BaseGroupBox();
			groupBox_SortWay					= new BaseGroupBox();
			radioButton_SortCoordID				= new System.Windows.Forms.RadioButton();
			radioButton_SortPointName			= new System.Windows.Forms.RadioButton();
			panel_Top.SuspendLayout();
			panel_Button.SuspendLayout();
			tabControl.SuspendLayout();
			tabPage_Serach.SuspendLayout();
			tabPage_Sort.SuspendLayout();
			panel_SortWay.SuspendLayout();
			groupBox_SortWay.SuspendLayout();
			SuspendLayout();
			//
			// panel_Top
			//
			panel_Top.Controls.Add( tabControl );
			//
			// checkBoxCP
			//
			resources.ApplyResources( checkBoxCP, "checkBoxCP" );
			checkBoxCP.Name						= "checkBoxCP";
			//
			// checkBoxBM
			//
			resources.ApplyResources( checkBoxBM, "checkBoxBM" );
			checkBoxBM.Name						= "checkBoxBM";
			//
			// checkBoxSS
			//
			resources.ApplyResources( checkBoxSS, "checkBoxSS" );
			checkBoxSS.Name						= "checkBoxSS";
			//
			// checkBoxCC
			//
			resources.ApplyResources( checkBoxCC, "checkBoxCC" );
			checkBoxCC.Name						= "checkBoxCC";
			//
			// checkBoxEM
			//
			resources.ApplyResources( checkBoxEM, "checkBoxEM" );
			checkBoxEM.Name						= "checkBoxEM";
			//
			// checkBoxUDF
			//
			resources.ApplyResources( checkBoxUDF, "checkBoxUDF" );
			checkBoxUDF.Name					= "checkBoxUDF";
			//
			// checkBox_PointName
			//
			resources.ApplyResources( checkBox_PointName, "checkBox_PointName" );
			checkBox_PointName.Name				= "checkBox_PointName";
			checkBox_PointName.CheckStateChanged	+= new EventHandler( checkBox_PointName_CheckStateChanged );
			//
			// checkBox_Code
			//
			resources.ApplyResources( checkBox_Code, "checkBox_Code" );
			checkBox_Code.Name					= "checkBox_Code";
			checkBox_Code.CheckStateChanged		+= new EventHandler( checkBox_Code_CheckStateChanged );
			//
			// comboBox_PointName
			//
			comboBox_PointName.DropDownStyleEx	= System.Windows.Forms.ComboBoxStyle.DropDown;
			comboBox_PointName.JobDepend		= true;
			resources.ApplyResources( comboBox_PointName, "comboBox_PointName" );
			comboBox_PointName.Name				= "comboBox_PointName";
			comboBox_PointName.Null				= true;
			//
			// comboBox_Code
			//
			comboBox_Code.DropDownStyleEx		= System.Windows.Forms.ComboBoxStyle.DropDown;
			comboBox_Code.JobDepend				= true;
			resources.ApplyResources( comboBox_Code, "comboBox_Code" );
			comboBox_Code.Name					= "comboBox_Code";
			comboBox_Code.Null					= true;
			//
			// tabControl
			//
			tabControl.Controls.Add( tabPage_Serach );
			tabControl.Controls.Add( tabPage_Sort );
			resources.ApplyResources( tabControl, "tabControl" );
			tabControl.Name						= "tabControl";
			tabControl.SelectedIndex			= 0;
			tabControl.SelectedIndexChanged		+= new EventHandler( tabControl_SelectedIndexChanged );
			//
			// tabPage_Serach
			//
			tabPage_Serach.Controls.Add( button_Code );
			tabPage_Serach.Controls.Add( checkBoxCP );
			tabPage_Serach.Controls.Add( checkBoxBM );
			tabPage_Serach.Controls.Add( checkBoxSS );
			tabPage_Serach.Controls.Add( comboBox_Code );
			tabPage_Serach.Controls.Add( checkBox_Code );
			tabPage_Serach.Controls.Add( checkBoxCC );
			tabPage_Serach.Controls.Add( checkBoxEM );
			tabPage_Serach.Controls.Add( comboBox_PointName );
			tabPage_Serach.Controls.Add( checkBoxUDF );
			tabPage_Serach.Controls.Add( checkBox_PointName );
			resources.ApplyResources( tabPage_Serach, "tabPage_Serach" );
			tabPage_Serach.Name					= "tabPage_Serach";
			//
			// button_Code
			//
			resources.ApplyResources( button_Code, "button_Code" );
			button_Code.ImagePosition			= ImagePosition.Center;
			button_Code.Name					= "button_Code";
			button_Code.Click					+= new EventHandler( button_Code_Click );
			//
			// tabPage_Sort
			//
			tabPage_Sort.Controls.Add( panel_SortWay );
			resources.ApplyResources( tabPage_Sort, "tabPage_Sort" );
			tabPage_Sort.Name					= "tabPage_Sort";
			//
			// panel_SortWay
			//
			panel_SortWay.Controls.Add( radioButton_SortOrderHeight );
			panel_SortWay.Controls.Add( radioButton_SortOrderLow );
			panel_SortWay.Controls.Add( groupBox_SortOrder );
			panel_SortWay.Controls.Add( groupBox_SortWay );
			resources.ApplyResources( panel_SortWay, "panel_SortWay" );
			panel_SortWay.Name					= "panel_SortWay";
			//
			// radioButton_SortOrderHeight
			//
			resources.ApplyResources( radioButton_SortOrderHeight, "radioButton_SortOrderHeight" );
			radioButton_SortOrderHeight.Name	= "radioButton_SortOrderHeight";
			//
			// radioButton_SortOrderLow
			//
			resources.ApplyResources( radioButton_SortOrderLow, "radioButton_SortOrderLow" );
			radioButton_SortOrderLow.Name		= "radioButton_SortOrderLow";
			//
			// groupBox_SortOrder
			//
			groupBox_SortOrder.BackColor		= System.Drawing.SystemColors.Control;
			resources.ApplyResources( groupBox_SortOrder, "groupBox_SortOrder" );
			groupBox_SortOrder.Name				= "groupBox_SortOrder";
			groupBox_SortOrder.TabStop			= false;
			groupBox_SortOrder.Title			= "順番";
			//
			// groupBox_SortWay
			//
			groupBox_SortWay.BackColor			= System.Drawing.SystemColors.Control;
			groupBox_SortWay.Controls.Add( radioButton_SortCoordID );
			groupBox_SortWay.Controls.Add( radioButton_SortPointName );
			resources.ApplyResources( groupBox_SortWay, "groupBox_SortWay" );
			groupBox_SortWay.Name				= "groupBox_SortWay";
			groupBox_SortWay.TabStop			= false;
			groupBox_SortWay.Title				= "ソート条件";
			//
			// radioButton_SortCoordID
			//
			resources.ApplyResources( radioButton_SortCoordID, "radioButton_SortCoordID" );
			radioButton_SortCoordID.Name		= "radioButton_SortCoordID";
			radioButton_SortCoordID.CheckedChanged	+= new EventHandler( radioButton_SortWay_CheckedChanged );
			//
			// radioButton_SortPointName
			//
			resources.ApplyResources( radioButton_SortPointName, "radioButton_SortPointName" );
			radioButton_SortPointName.Name		= "radioButton_SortPointName";
			//
			// SortPrmSettingsForm
			//
			resources.ApplyResources( this, "$this" );
			AutoScaleMode						= System.Windows.Forms.AutoScaleMode.Dpi;
			HelpContents						= "coord_sort";
			Name								= "SortPrmSettingsForm";
			PanelBottom							= false;
			PanelButton							= false;
			ButtonOKClick						+= new EventHandler( form_ButtonOK_Click );
			ButtonCancelClick					+= new EventHandler( form_ButtonCancel_Click );
			Load								+= new EventHandler( form_Load );
			panel_Top.ResumeLayout( false );
			panel_Button.ResumeLayout( false );
			tabControl.ResumeLayout( false );
			tabPage_Serach.ResumeLayout( false );
			tabPage_Sort.ResumeLayout( false );
			panel_SortWay.ResumeLayout( false );
			groupBox_SortWay.ResumeLayout( false );
			ResumeLayout( false );
		}
		#endregion
    }
}
