namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 一覧地図展開フォームクラス
	/// </summary>
	public partial class ListMapSelectForm
	{
		/// <summary>
		/// 必須のデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// Dispose メソッドではアンマネージ リソースを解放する
		/// unmanaged リソースが含まれる場合にのみ、unmanaged リソースを解放するための
		/// ファイナライザを記述します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが dispose されている場合 true、dispose されていない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListMapSelectForm));
			this.roadCadControl = new RoadCadControl();
			this.cadButtonControl = new CadButtonControl();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// virtualListView
			// 
			resources.ApplyResources(this.virtualListView, "virtualListView");
			this.virtualListView.SelectedIndexChanged += new System.EventHandler(this.virtualListView_SelectedIndexChanged);
			// 
			// panel_Top
			// 
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.cadButtonControl);
			this.panel_Bottom.Controls.Add(this.roadCadControl);
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			// 
			// roadCadControl
			// 
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.roadCadControl, "roadCadControl");
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
			this.roadCadControl.ShowAzimuth = true;
			this.roadCadControl.ShowScale = true;
			this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.DisPlay;
			this.cadButtonControl.CadControl = this.roadCadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
			// 
			// ListMapSelectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "toolcoord_listmap";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.ListMap;
			this.Name = "ListMapSelectForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private RoadCadControl roadCadControl;
		private CadButtonControl cadButtonControl;

		private System.Collections.Generic.List<SurveyCoordinate> m_ListCoord = new System.Collections.Generic.List<SurveyCoordinate>();
		public System.Collections.Generic.List<SurveyCoordinate> ListCoord { get { return m_ListCoord; } set { m_ListCoord = value; } }

		/// <summary>
		/// OKボタン入力後、フォームを閉じるかどうかを設定します。(true:閉じない、false:閉じる)
		/// </summary>
		public bool BlockClose_AfterRecorded { get; set; } = false;

		public event System.EventHandler ButtonOK_Click;
		public event System.EventHandler ButtonCancel_Click;

		/// <summary>
		/// OKボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				SurveyCoordinate coord = GetCoordinateListSelected();
				if (coord != null)
				{
					SurveyCoordinate = coord;
					ButtonOK_Click?.Invoke(sender, e);

					if (BlockClose_AfterRecorded == false)
					{
						if (ShowFlag)
						{
							CloseOK();
						}
						else
						{
							Close();
						}
					}
				}
				else
				{
					UIParts.MesBox.Show(Properties.Resources.WarMes_SelectData, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			catch (System.Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// リストの情報取得
		/// </summary>
		/// <returns></returns>
		private SurveyCoordinate GetCoordinateListSelected()
		{
			int index = virtualListView.GetSelectedIndex();
			if (0 <= index && index < ListCoord.Count)
			{
				return new SurveyCoordinate(ListCoord[index]);
			}
			return null;
		}

		/// <summary>
		/// キャンセルボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				Close();
			}
			catch (System.Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		private void Event_RoadCadControl_SelectEntity(object sender, ObveDex.Mobile.Cad.CadControl.SelectEntityEventArgs e)
		{
			try
			{
				bool flag = false;
				foreach (var entity in e.EntityList)
				{
					if (entity != null && entity.Type == ObveDex.Mobile.Cad.CadEntity.EntityType.Point)
					{
						var pt = new ObveDex.Mobile.Cad.CadPointEntity(new Common.Coordinate(), "");
						pt = (ObveDex.Mobile.Cad.CadPointEntity)entity;
						SurveyCoordinate coord = FindSureyCoordinate(pt, ref flag);
						if (coord != null)
						{
							DrawSelectIcon(coord);
							ListSelected(coord);
							Sound_Pic();
							break;
						}
					}
				}
				if (flag)
				{
					UIParts.MesBox.Show(Properties.Resources.WarMes_NoSelectPoint, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			catch (System.Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		private SurveyCoordinate FindSureyCoordinate(ObveDex.Mobile.Cad.CadPointEntity pt, ref bool flag)
		{
			flag = false;
			if (pt.Layer == m_LayerName)
			{
				foreach (var coord in ListCoord)
				{
					if (coord.CoordID == pt.DataHandle)
					{
						return new SurveyCoordinate(coord);
					}
				}
				return null;
			}
			else
			{
				flag = true;
				return null;
			}
		}

		private void ListSelected(SurveyCoordinate coord)
		{
			int index = FindIndex(coord);
			if (0 <= index && index < ListCoord.Count)
			{
				virtualListView.ScrollToSelectedItems(index);
			}
		}

		private int FindIndex(SurveyCoordinate coord)
		{
			for (int i = 0; i < ListCoord.Count; i++)
			{
				SurveyCoordinate tmp = ListCoord[i];
				if (coord.CoordID == tmp.CoordID)
				{
					return i;
				}
			}
			return -1;
		}

		private static void Sound_Pic()
		{
			var sound = new Sound(Sound.CommonSound.Pic);
			sound.Play();
		}

		private void DrawSelectIcon(SurveyCoordinate coord)
		{
			if (m_Icon == null)
			{
				m_Icon = m_CadDraw.DrawIcon(ObveDex.Mobile.Cad.IconType.SearchingPlace, coord);
			}
			else
			{
				m_Icon.Location = coord.Coordinate;
				m_CadDraw.EditEntity(m_Icon);
			}
		}

		private void Event_VirualListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (virtualListView.Enabled && virtualListView.Visible)
				{
					SurveyCoordinate coord = GetCoordinateListSelected();
					if (coord != null)
					{
						DrawSelectIcon(coord);
					}
				}
			}
			catch (System.Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				DrawPoints();

				int index = 0;
				if (0 <= index && index < ListCoord.Count)
				{
					this.SurveyCoordinate.Copy(ListCoord[index]);
				}
				ListViewSetItem(this.SurveyCoordinate);
				virtualListView_SelectedIndexChanged(this, System.EventArgs.Empty);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 座標点の描画
		/// </summary>
		private void DrawPoints()
		{
			m_CadDraw.DeleteLayer(m_LayerName);
			m_CadDraw.CreateLayer(m_LayerName);
			m_Icon = null;
			foreach (var coord in ListCoord)
			{
				m_CadDraw.DrawPoint(coord);
			}
		}
		protected override void OnActivated()
		{
			try
			{
				// フォームが表示された時に実行する処理を記述します。
				base.OnActivated();
				InitializeTabPage();

				roadCadControl.EnabledXSectionLayer_FromUserMenuItems();
				roadCadControl.EnabledCoordinateLayer_FromUserMenuItems();
				roadCadControl.VisibleCenterLine = true;

				if (ViewPort != null)
				{
					roadCadControl.ZoomWindow(ViewPort);
				}
			}
			catch (System.Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		protected override void OnDeactivate()
		{
			try
			{
				base.OnDeactivate();
				if (ViewPort != null)
				{
					ViewPort = roadCadControl.GetCurrentViewport();
				}
			}
			catch (System.Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		protected override void OnAddAllList(SurveyCoordinate coord, SortPrmSettingsForm.SortItemData sortItem)
		{
			// ユーザ計測点全リスト-----
			try
			{
				ListAll.Clear();
				foreach (var item in ListCoord)
				{
					BaseListForm.CoordinateAllList coordinateAll = new BaseListForm.CoordinateAllList();
					if (0 < item.CoordID)
					{
						coordinateAll.CoordBase = CoordinateControl.ConvertToDbCoordinate(this.DataCenter, item, item.CoordID);
					}
					else
					{
						coordinateAll.CoordBase = CoordinateControl.ConvertToSetDbCoordinate(item);
					}
					coordinateAll.PointType = coordinateAll.CoordBase.PointType;
					coordinateAll.PointTypeT = item.Type;
					ListAll.Add(coordinateAll);
				}
			}
			catch (System.Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		protected override void OnInsertTopUserMsrCoordinate(SurveyCoordinate coord) { return; }

		/// <summary>
		/// 編集用
		/// </summary>
		public new void Close()
		{
			UnVisibleLayer();

			base.Close();
		}

		private void UnVisibleLayer()
		{
			roadCadControl.VisibleRoadLayer = false;
			roadCadControl.VisibleCoorinateLayer = false;
			if (m_CadDraw != null)
			{
				m_CadDraw.DeleteLayer(m_LayerName);
			}
		}

		public new void CloseOK()
		{
			UnVisibleLayer();

			base.CloseOK();
		}

		public new void CloseAll(bool mode)
		{
			UnVisibleLayer();

			base.CloseAll(mode);
		}

		public new void MoveToThePage(int page)
		{
			UnVisibleLayer();

			base.MoveToThePage(page);
		}

		public new System.Windows.Forms.DialogResult ShowDialog()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			return base.ShowDialog();
		}

	}
}
