/*
 * Collects an optional elevation for a road offset coordinate calculation and, on OK, saves the
 * resulting coordinate to the coordinate database. The height combo and its label are shown only
 * while checkBox_3D is checked; OnPageLoad and the checkbox handler both call Height_Visible to
 * keep them in step. On OK, the height goes into m_Data, the base class ButtonOK_Click runs, and
 * only if it returns true is the height history written, the coordinate typed and stored, and
 * every page closed. Only the constructor taking data assigns m_Data; the OK path depends on it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    #region クラス  : InputRoadOffsetCoordinateForm
    /// <summary>
    /// 路線座標計算
    /// </summary>
    internal sealed class InputRoadOffsetCoordinateForm : BaseCogoRoadOffsetForm
    {
        #region フォームデザイナによって生成されたコード
        #region フィールド

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 標高入力
        /// </summary>
        private System.Windows.Forms.Label label_Height;

        /// <summary>
        /// 標高
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Height;
        #endregion

        #region  : OKをタップした時に実行
        /// <summary>
        /// OKボタンイベントの開始
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // The designer wires ButtonOKClick to this wrapper; the logic lives in
            // Event_ButtonOK_Click.
            Event_ButtonOK_Click(sender, e);
        }
        #endregion
        #region  : Cancelをタップした時に実行
        /// <summary>
        /// Cancelボタンイベントの開始
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。その他の場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_Height = new System.Windows.Forms.Label();
            this.comboBox_Height = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_Mes
            // 
            this.textBox_Mes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Mes.Size = new System.Drawing.Size(508, 81);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_Height);
            this.panel_Top.Controls.Add(this.label_Height);
            this.panel_Top.Controls.SetChildIndex(this.checkBox_3D, 0);
            this.panel_Top.Controls.SetChildIndex(this.panel_3D, 0);
            this.panel_Top.Controls.SetChildIndex(this.label_Height, 0);
            this.panel_Top.Controls.SetChildIndex(this.comboBox_Height, 0);
            // 
            // label_Height
            // 
            this.label_Height.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_Height.Location = new System.Drawing.Point(6, 40);
            this.label_Height.Name = "label_Height";
            this.label_Height.Size = new System.Drawing.Size(65, 20);
            this.label_Height.TabIndex = 44;
            this.label_Height.Text = "標高:";
            // 
            // comboBox_Height
            // 
            this.comboBox_Height.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Height.JobDepend = true;
            this.comboBox_Height.Location = new System.Drawing.Point(99, 40);
            this.comboBox_Height.Max = 9999.99D;
            this.comboBox_Height.Min = -9999.99D;
            this.comboBox_Height.Name = "comboBox_Height";
            this.comboBox_Height.Size = new System.Drawing.Size(124, 26);
            this.comboBox_Height.TabIndex = 43;
            // 
            // InputRoadOffsetCoordinateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "input_road_coord";
            this.Name = "InputRoadOffsetCoordinateForm";
            this.Text = "路線座標計算";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region コンストラクタ
        #region InputRoadOffsetCoordinateForm : コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputRoadOffsetCoordinateForm()
        {
            InitializeComponent();
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 直接開始
        /// </summary>
        /// <param name="data">路線据出しデータ</param>
        public InputRoadOffsetCoordinateForm(CogoRoadOffsetData data)
        {
            InitializeComponent();

            // m_Data is assigned before InitializeSelectCoord so it is already set when that call
            // runs, and after InitializeComponent so the controls exist.
            m_Data = data;
            InitializeSelectCoord();
        }
        #endregion
        #endregion

        #region OnPageLoad() : 呼出された時
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // This form hides panel_3D; its own height input, added to panel_Top in
                // InitializeComponent, takes that role and follows checkBox_3D.
                panel_3D.Visible = false;

                // ReadStack loads the height history with a default of 0, and Empty follows it on
                // the same combo, so the order of these two calls matters.
                ReadStack();
                comboBox_Height.Empty();

                // Runs on every page load so the height input matches whatever checkBox_3D state
                // the base class restored.
                Height_Visible();

                textBox_Mes.Text = Properties.Resources.Mes_RoadOffsetCoord;
            }
            catch (Exception e2)
            {
                ExceptionMessage.Show(e2);
            }
        }
        #endregion

        #region Event_CheckBox3D_CheckStateChanged : 3DのENV/座標 Check Changed
        protected override void Event_CheckBox3D_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                Height_Visible();
            }
            catch (Exception e2)
            {
                ExceptionMessage.Show(e2);
            }
        }
        #endregion

        #region Height_Visible()
        private void Height_Visible()
        {
            if (checkBox_3D.Checked)
            {
                comboBox_Height.Visible = true;
                label_Height.Visible = true;
            }
            else
            {
                comboBox_Height.Visible = false;
                label_Height.Visible = false;
            }
        }
        #endregion
        #region ReadStack()
        /// <summary>
        /// リードスタック
        /// </summary>
        private void ReadStack()
        {
            // The stack key is shared with other road-edit screens through CogoRoadEditReg, so
            // history entered here can appear there too.
            comboBox_Height.ReadStack(CogoRoadEditReg.StackHeight, (Distance)0d);
        }
        #endregion
        #region WriteStack()
        /// <summary>
        /// ライトスタック
        /// </summary>
        private void WriteStack()
        {
            comboBox_Height.WriteStack();
        }
        #endregion

        #region ボタンイベント：OK
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                bool bError;

                // 필요한 정보가 없다면 에러
                if (checkBox_3D.Checked)
                {
                    // A null Data means no height was entered; the warning returns early with the
                    // form still open and m_Data unchanged.
                    if (comboBox_Height.Data == null)
                    {
                        MesBox.Show(Properties.Resources.WarMes_NoHeight, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        // The height is stored before ButtonOK_Click runs, so it is already in
                        // m_Data during that processing. With 3D unchecked, m_Data.Height is left
                        // as it was.
                        m_Data.Height = comboBox_Height.Data;
                    }
                }

                // OK時処理
                bError = ButtonOK_Click(sender, e);
                // ButtonOK_Click returns false on failure; the method then stops before writing
                // history or touching the database.
                if (bError == false)
                {
                    return;         // 例外エラー
                }

                // History is written only after successful processing, so failed attempts do not
                // enter the height list.
                WriteStack();

                CoordSelectModule.RealTimeMessage(m_Data.RoadOffsetCoord, this);

                // 座標値の編集
                m_Data.RoadOffsetCoord.Type = 384;

                // 座標DBに登録
                CoordinateControl.AddToDB_Coordinate(m_Data.DataCenter, m_Data.RoadOffsetCoord);

                // Closes the whole page chain with true, ending the module after the coordinate is
                // stored.
                CloseAll(true);                 // 全部閉じて終了
            }
            catch (Exception e2)
            {
                ExceptionMessage.Show(e2);
            }
        }
        #endregion
        #region ボタンイベント：キャンセル
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // 1ページの時に閉じる場合は、チェックボックスも閉じるように
                if (Page == 0)
                {
                    // On the first page, Cancel closes the entire chain with false. On later
                    // pages, only this form is closed.
                    CloseAll(false);   // 入力画面に戻る
                }
                else
                {
                    Close();
                }
            }
            catch (Exception e2)
            {
                ExceptionMessage.Show(e2);
            }
        }
        #endregion
    }
    #endregion
}
