/*
 * Asks whether a copied file should replace a file of the same name in the destination, and
 * records the answer for the caller. The caller builds the form with the number of conflicts, sets
 * FullPathTo and the two write times, then shows it. form_Load copies those values into the labels
 * once, so they must be set before the form loads. Clicking anywhere on the replace panel returns
 * DialogResult.OK, while the skip panel and the cancel button close without it. Mouse handlers
 * shared by each panel's button, labels and picture recolor the whole panel through
 * SetControlColor.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    using ObveDex.Mobile.UIParts;
    using ObveDex.Mobile.Common;
    /// <summary>
    /// ファイル上書き確認
    /// </summary>
    public partial class ToolCheckOverWriteForm : BaseForm
    {
        /// <summary>
        /// Picks which panel SetControlColor paints; any value other than CopyReplace paints the
        /// skip panel.
        /// </summary>
        private enum ButtonType
        {
            CopyReplace,
            DoNothing,
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ToolCheckOverWriteForm(int count)
        {
            InitializeComponent();

            // These defaults keep form_Load working when the caller sets nothing: an empty path
            // yields an empty file name, and both date labels show the time the form was built.
            this.FullPathTo = string.Empty;
            this.AfterAll = false;
            this.LastWriteTimeFrom = DateTime.Now;
            this.LastWriteTimeTo = DateTime.Now;

            // With a single conflict the check box is hidden but stays unchecked, so both click
            // handlers then store false in AfterAll.
            if(count == 1)  //全ての競合に適用チェックボックスを非表示
            {
                this.checkBox_All.Visible = false;
            }
        }

        public string FullPathTo { get; set; }
        /// <summary>
        /// Set only by the two click handlers from the check box state at the click; it stays false
        /// if the form is closed any other way.
        /// </summary>
        public bool AfterAll { get; private set; }

        public DateTime LastWriteTimeFrom { get; set; }
        public DateTime LastWriteTimeTo { get; set; }

        /// <summary>
        /// 各種ラベルの背景設定
        /// </summary>
        /// <param name="ctrls"></param>
        /// <param name="color"></param>
        private void SetControlColor(ButtonType ctrls, Color color)
        {
            // The labels lie over the button but belong to the form, so their transparent
            // background would show the white form rather than the button's highlight; each one is
            // painted with the same color. The picture boxes are not repainted.
            if (ctrls == ButtonType.CopyReplace)
            {
                this.button_CopyReplace.BackColor = color;

                this.label_CopyReplace.BackColor = color;
                this.label_expCopyReplace.BackColor = color;
                this.label_FileNameTitleCopyReplace.BackColor = color;
                this.label_FileNameCopyReplace.BackColor = color;
                this.label_DateTitleCopyReplace.BackColor = color;
                this.label_DateCopyReplace.BackColor = color;
            }
            else
            {
                this.button_DoNothing.BackColor = color;

                this.label_DoNothing.BackColor = color;
                this.label_expDoNothing.BackColor = color;
                this.label_DateTitleDoNothing.BackColor = color;
                this.label_DateDoNothing.BackColor = color;
                this.label_FileNameTitleDoNothing.BackColor = color;
                this.label_FileNameDoNothing.BackColor = color;
            }         
        }


        /// <summary>
        /// フォームが読み込まれた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the name without folder or extension is shown, e.g. C:\work\plan.xlsx gives
                // plan; both panels show it because source and destination share the name.
                string fileName = System.IO.Path.GetFileNameWithoutExtension(FullPathTo);

                this.label_FileNameCopyReplace.Text = fileName;
                this.label_FileNameDoNothing.Text = fileName;

                // The source time goes to the replace panel and the destination time to the skip
                // panel, each in the current culture's default format.
                this.label_DateCopyReplace.Text = LastWriteTimeFrom.ToString();
                this.label_DateDoNothing.Text = LastWriteTimeTo.ToString();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「コピーしない」クリック時
        private void button_DoNothing_Click(object sender, EventArgs e)
        {
            try
            {
                // Reached from the skip panel and from the cancel button; DialogResult is not set
                // to OK here, which is how the caller tells this choice apart from replacing.
                this.AfterAll = this.checkBox_All.Checked;
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「コピーして置き換える」クリック時
        private void button_CopyReplace_Click(object sender, EventArgs e)
        {
            try
            {
                this.AfterAll = this.checkBox_All.Checked;

                // OK is the only result that marks the replace choice.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }

        //「コピーして置き換える」マウスダウン時
        private void button_CopyReplace_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // LightBlue matches the button's flat-style pressed color, so pressing a label or
                // picture looks the same as pressing the button.
                SetControlColor(ButtonType.CopyReplace, LightBlue);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「コピーしない」マウスダウン時
        private void button_DoNothing_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                SetControlColor(ButtonType.DoNothing, LightBlue);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「コピーして置き換える」マウスアップ時
        private void button_CopyReplace_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Releasing returns to the hover color because the pointer is still over the
                // panel.
                SetControlColor(ButtonType.CopyReplace, Gradient);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「コピーしない」マウスアップ時
        private void button_DoNothing_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                SetControlColor(ButtonType.DoNothing, Gradient);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「コピーして置き換える」マウスエンター時
        private void button_CopyReplace_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                SetControlColor(ButtonType.CopyReplace, Gradient);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「コピーしない」マウスエンター時
        private void button_DoNothing_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                SetControlColor(ButtonType.DoNothing, Gradient);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「コピーして置き換える」マウスリーブ時
        private void button_CopyReplace_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Only leaving the button itself restores white.
                SetControlColor(ButtonType.CopyReplace, White);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「コピーしない」マウスリーブ時
        private void button_DoNothing_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                SetControlColor(ButtonType.DoNothing, White);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「コピーして置き換える」MouseLeaveイベントハンドラ
        private void label_CopyReplace_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Leaving a label or picture keeps the hover color, since the pointer lands on the
                // button underneath; the button's own MouseLeave then restores white.
                SetControlColor(ButtonType.CopyReplace, Gradient);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        //「コピーしない」MouseLeaveイベントハンドラ
        private void label_DoNothing_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                SetControlColor(ButtonType.DoNothing, Gradient);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
