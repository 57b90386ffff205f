/*
 * Builds the pages for a road calculation and opens the flow at its first page. The constructor
 * decides the flow. A CogoRoadData gives a single CogoRoadWayForm page. A CogoRoadOffsetData gives
 * an offset input page followed by a CogoResultsForm, or, when inputCoordinate is true, an
 * InputRoadOffsetCoordinateForm alone. Each Init_ method creates and adds a page only while its
 * field is still null, then moves to page 0.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路計算のページ管理
    /// </summary>
    internal sealed class CogoRoadPageManage : BaseFormPageManage
    {
        CogoRoadData m_Data;
        /// <summary>
        /// Each instance sets only one of m_Data and m_DataOffset, depending on the constructor
        /// used; the other stays null.
        /// </summary>
        CogoRoadOffsetData m_DataOffset;
        CogoRoadWayForm m_CogoRoadWay;
        /// <summary>
        /// Typed as the base class so it can hold either CogoRoadOffsetForm or
        /// InputRoadOffsetCoordinateForm.
        /// </summary>
        BaseCogoRoadOffsetForm m_CogoRoadOffset;
        CogoResultsForm m_Results;

        private System.ComponentModel.IContainer components;

        #region Constructors

        public CogoRoadPageManage(CogoRoadData data)
        {
            try
            {
                // The wait cursor covers page construction. The catch restores it before showing
                // the error dialog, and finally restores it on every path.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                m_Data = data;
                InitializeComponent();
                Init_CogoRoadWay();
            }
            catch (Exception except)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                // The exception is shown, not rethrown, so the manager is still constructed,
                // holding whatever pages were added before the failure.
                ExceptionMessage.Show(except);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        public CogoRoadPageManage(CogoRoadOffsetData data, bool inputCoordinate)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                m_DataOffset = data;
                InitializeComponent();
                // With inputCoordinate false, the flow gets an input page and a results page; with
                // true, it gets the coordinate input page only.
                if (!inputCoordinate) Init_CogoRoadOffset();
                else Init_InputRoadOffsetCoordinate();
            }
            catch (Exception except)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(except);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        void Init_CogoRoadWay()
        {
            if (m_CogoRoadWay == null)
            {
                m_CogoRoadWay = new CogoRoadWayForm(m_Data);
                // The road-way page is the only page in this flow, so index 0 refers to it.
                Add(m_CogoRoadWay);
            }
            MoveToTheStartPage(0);
        }

        void Init_CogoRoadOffset()
        { 
            if (m_CogoRoadOffset == null)
            {
                m_CogoRoadOffset = new CogoRoadOffsetForm(m_DataOffset);
                Add(m_CogoRoadOffset);
            }
            // The results page is added after the input page, so the input page stays at index 0
            // and the results page follows it.
            if (m_Results == null)
            {
                m_Results = new CogoResultsForm(m_DataOffset);
                Add(m_Results);
            }
            MoveToTheStartPage(0);
        }

        void Init_InputRoadOffsetCoordinate()
        {
            if (m_CogoRoadOffset == null)
            {
                // No results page is added here, so this flow holds the single coordinate input
                // page.
                m_CogoRoadOffset = new InputRoadOffsetCoordinateForm(m_DataOffset);
                Add(m_CogoRoadOffset);
            }
            MoveToTheStartPage(0);
        }
        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogoRoadPageManage));
            this.SuspendLayout();
            // 
            // AutoScaleDimensions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
            this.Name = "CogoRoadPageManage";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
