/*
 * Page that lets the user switch the layers of one background image on or off. OnPageLoad fills a
 * checkbox list view with those layers of BgiControl whose names begin with that image's
 * layer-name prefix, showing each name without the prefix and ticked when the layer is visible.
 * The second button checks or clears all items, and its caption follows the current state. OK
 * copies the check states into the layer objects, sends only the changed layers to
 * BgiControl.EditLayer, raises Recorded and closes. BgiControl must be set before the page loads,
 * or no layers are listed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.BgiManager;
using ObveDex.Mobile.Common;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	internal sealed class BackGroundImageLayerForm : BaseFormNextPrev
	{
	    #region メンバ変数
		BackGroundImageData m_Data;
		#endregion

		#region プロパティ
		public BgiControl BgiControl { get; set; }
		#endregion

		#region レジスタ割り込みイベント設定
		/// <summary>
		/// Raised after OK has applied the check states, whatever EditLayer returned and even when
		/// no layer changed.
		/// </summary>
		public event EventHandler Recorded;
		#endregion

		#region 呼び上げらーなコントローラー変数
		private BaseButton button_AllChange;
		private System.ComponentModel.IContainer components;
		private BaseListView listView;
		private System.Windows.Forms.Label label_Title;
		private System.Windows.Forms.Label label_Name;
		#endregion

		#region コンスタラクタ
        /// <summary> 
		/// コンストラクタ
		/// </summary>
		public BackGroundImageLayerForm()
		{
			 InitializeComponent();
		}

		public BackGroundImageLayerForm(BackGroundImageData data)
		{
			InitializeComponent();
			
			this.m_Data = data;

			// The column and the All button alias are set up only here; the parameterless
			// constructor skips both.
			ListViewAddColumns(ref this.listView);
			this.SetButtonInstance();
		}

		/// <summary>
		/// Adds the single layer-name column at the list's maximum width and sets Standard
		/// activation, which replaces the OneClick value from the designer. It returns false only
		/// for a null list.
		/// </summary>
		private static bool ListViewAddColumns(ref BaseListView listView)
		{
			if (listView != null)
			{
				listView.AddColumns(Resources.ListView_BgiLayerName, listView.ColumnsWidthMax);
				listView.Activation = ItemActivation.Standard;

				return true;
			}
			return false;
		}
		#endregion

		#region イベントハンドラ

		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				if (BackGroundImageTool.AskEndModule())
				{
					this.CloseAll(true);
				}
			}
			catch (Exception se)
			{
                ExceptionMessage.Show(se); return;
			}
		}

        //******************************************************************
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				if (this.BgiControl != null)
				{
					//リストビューの初期化
					BackGroundImageLayerForm.InitalizeListView(this.BgiControl, ref this.listView);

					//ボタン「全て」変更
					BackGroundImageLayerForm.SetButtonAllChangeCaption(this.listView, ref this.button_AllChange);

					// Shows the title of the image whose layers are listed.
					this.label_Name.Text = this.BgiControl.Title;
				}
			}
            catch (Exception se)
            {
                ExceptionMessage.Show(se); return;
            }
		}

		/// <summary>
		/// Rebuilds the list from bgiControl.BgiLayers. Each item's Tag holds its BgiLayer, so
		/// EditLayer can write back to the same object. It returns false without touching the list
		/// if either argument is null.
		/// </summary>
		private static bool InitalizeListView(BgiControl bgiControl, ref BaseListView listView)
		{
            if (bgiControl != null && listView != null)
            {
                listView.Items.Clear();

                foreach (ObveDex.Mobile.BgiManager.BgiLayer bgiLayer in bgiControl.BgiLayers)
                {
                    // The prefix depends only on BgiID, so it is the same on every pass of the
                    // loop.
                    string bgiLayerName = BgiControl.GetBgiLayerName(bgiControl.BgiID);
                    // IndexOf equal to 0 means the name starts with the prefix. Example: with
                    // prefix P, the layer P-Road is shown as -Road, while a layer named Road is
                    // skipped.
                    if (bgiLayer.Name.IndexOf(bgiLayerName) == 0)
                    {
                        ListViewItem item = new ListViewItem(bgiLayer.Name.Substring(bgiLayerName.Length, bgiLayer.Name.Length - bgiLayerName.Length));
                        item.Tag = bgiLayer;
                        item.Checked = bgiLayer.Visible;
                        listView.Items.Add(item);
                    }
                }
                return true;
            }
            return false;
		}

		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
                //コントロールデータ、カレントレイヤーの編集
                BackGroundImageLayerForm.EditLayer(this.m_Data.DataCenter, this.BgiControl, this.listView);

                //レイヤー編集の成果を記録
                if (this.Recorded != null)
                {
                    this.Recorded(this, EventArgs.Empty);
                }

                this.Close();
            }
            catch (Exception se)
            {
                ExceptionMessage.Show(se); return;
            }
		}

		/// <summary>
		/// Copies each item's check state into its tagged BgiLayer and collects only the layers
		/// whose Visible flag changed, so EditLayer gets an empty list when nothing changed. The
		/// objects are updated in memory before the database call. It returns false when any input
		/// is null.
		/// </summary>
		private static bool EditLayer(DataCenter dc, BgiControl bgiControl, BaseListView listView)
		{
			if (dc != null && listView != null && bgiControl != null && bgiControl.BgiLayers != null)
			{
                //表示の変わるレイヤーをListに入れる
                List<BgiLayer> editLayers = new List<BgiLayer>();

				for (int i = 0; i < listView.Items.Count; i++)
				{
                    // The cast relies on every item having been created by InitalizeListView with
                    // a BgiLayer in its Tag.
                    BgiLayer bgiLayer = (BgiLayer)listView.Items[i].Tag;

					bool current = bgiLayer.Visible;
					bgiLayer.Visible = listView.Items[i].Checked;
                    if (current != bgiLayer.Visible)
                    {
                        editLayers.Add(bgiLayer);
                    }
				}

                return BgiControl.EditLayer(dc.DBConnection, editLayers);
            }
			return false;
		}

		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
            try
            {
                this.Close();
            }
            catch (Exception se)
            {
                ExceptionMessage.Show(se); return;
            }
        }

        /// <summary>
        /// Toggles all checks, then updates the caption so it names the next action.
        /// </summary>
        private void Event_ButtonSelectAll_Click(object sender, EventArgs e)
		{
			try
			{
				//全てのItemsのチェックを切り替える
				BackGroundImageLayerForm.ChangeListViewItemsChecked(ref this.listView);

				//ボタン「全て」変更
				BackGroundImageLayerForm.SetButtonAllChangeCaption(this.listView, ref this.button_AllChange);
			}
            catch (Exception se)
            {
                ExceptionMessage.Show(se); return;
            }
        }

		private static bool ChangeListViewItemsChecked(ref BaseListView listView)
		{
			if (listView != null)
			{
				// Example: if one item is checked, IsSelectedData is true, mode is false and all
				// items are cleared. If none are checked, all become checked. An empty list stays
				// unchanged.
				BackGroundImageLayerForm.ChangeListViewItemsCheckedMain(!BackGroundImageLayerForm.IsSelectedData(listView), ref listView);

				return true;
			}
			return false;
		}

		/// <summary>
		/// Stops at the first checked item. It returns false for an empty or null list.
		/// </summary>
		private static bool IsSelectedData(BaseListView listView)
		{
			bool isSelected = false;
			if (listView != null)
			{
				//チェックが入っている項目があるかを調べる
				for (int i = 0; i < listView.Items.Count; i++)
				{
					if (listView.Items[i].Checked)
					{
						isSelected = true;
						break;
					}
				}
			}

			return isSelected;
		}

		private static bool ChangeListViewItemsCheckedMain(bool mode, ref BaseListView listView)
		{
			if (listView != null)
			{
				for (int i = 0; i < listView.Items.Count; i++)
				{
					listView.Items[i].Checked = mode;
				}
				return true;
			}
			return false;
		}

        private static bool SetButtonAllChangeCaption(BaseListView listView, ref BaseButton button)
        {
            if (listView != null)
            {
                // The caption names what the next press will do: Button_AllSelect when nothing is
                // checked, Button_UnSelect when anything is.
                BackGroundImageLayerForm.SetButtonAllChangeCaptionMain(!BackGroundImageLayerForm.IsSelectedData(listView), ref button);

                return true;
            }
            return false;
        }

		private static bool SetButtonAllChangeCaptionMain(bool mode, ref BaseButton button_AllChange)
		{
			if (button_AllChange != null)
			{
				string cap = (mode) ? Resources.Button_AllSelect : Resources.Button_UnSelect;
				button_AllChange.Text = cap;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Maps the base form's second button to button_AllChange; InitializeComponent wires its
		/// Click to the select-all handler.
		/// </summary>
		private void SetButtonInstance()
		{
			this.button_AllChange = this.button_Second;
		}
		#endregion
		#region イベントハンドラ2
		/// <summary>
		/// Designer-wired handlers that forward the base form's OK and Cancel clicks and the second
		/// button's click to the Event_ handlers.
		/// </summary>
		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}
		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}
		private void button_SelectAll_Click(object sender, System.EventArgs e)
		{
			Event_ButtonSelectAll_Click(sender, e);
		}
		#endregion

		#region Windows Form 席で利用されているコード

        // Overrides dispose to clean up the component list.
        //****************************************************************************
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, then the base form
            // cleans up.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackGroundImageLayerForm));
            this.listView = new BaseListView(this.components);
            this.label_Title = new System.Windows.Forms.Label();
            this.label_Name = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_SelectAll_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_Name);
            this.panel_Top.Controls.Add(this.label_Title);
            this.panel_Top.Controls.Add(this.listView);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // listView
            // 
            this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView.CheckBoxes = true;
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // label_Title
            // 
            resources.ApplyResources(this.label_Title, "label_Title");
            this.label_Title.Name = "label_Title";
            // 
            // label_Name
            // 
            resources.ApplyResources(this.label_Name, "label_Name");
            this.label_Name.Name = "label_Name";
            // 
            // BackGroundImageLayerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Back;
            this.MenuItemEndVisible = true;
            this.Name = "BackGroundImageLayerForm";
            this.PanelBottom = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		#endregion
	}
}
