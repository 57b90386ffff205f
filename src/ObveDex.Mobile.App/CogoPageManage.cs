/*
 * Builds a paged form sequence for one coordinate-geometry calculation and picks the pages from
 * the CogoType of the CogoData it is given. The public constructor stores the data, lays out the
 * form, and then calls Init, which hands off to one Init_* helper. Each helper creates only the
 * pages that are still null, passes m_Data to each of them, and adds them in order: input pages
 * first, then the results page, except in the area case. It then moves to page 0. Any exception
 * raised during construction is shown as a message instead of being thrown to the caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    //----------------------------------------------------------------------
    // CPｲﾝﾀｰｾｸｼｮﾝﾔｵﾌｾｯﾄなどの計算をまとめたﾌｫｰﾑ画面ﾏﾈｰｼﾞｬｰ
    // not 例外ｽﾛｰ
    //----------------------------------------------------------------------
    sealed class CogoPageManage : UIParts.BaseFormPageManage
    {
        //------------
        // 4ﾎﾟｲﾝﾄ
        //------------
        CogoData m_Data;                          // 本ﾏﾈｰｼﾞｬｰで使用するﾃﾞｰﾀ
        /// <summary>
        /// m_DefLine1 is constructed with index 0 and m_DefLine2 with index 1, so the two pages are
        /// told apart by that argument.
        /// </summary>
        DefinitionLineForm m_DefLine1;            // 座標を入力画面
        DefinitionLineForm m_DefLine2;            // 座標を入力画面
        DefinitionLineLineForm m_DefLineLine;     // 直線-直線の座標入力画面
        DefinitionCircleForm m_DefCircle;         // 円の半径入力画面
        OffsetLengthForm m_OffsetLength;          // ｵﾌｾｯﾄ距離の入力画面
        /// <summary>
        /// Every Init_* helper except Init_Area creates this page, and it is always added after the
        /// input pages, so it comes last in the sequence.
        /// </summary>
        CogoResultsForm m_Results;                // CPｲﾝﾀｰｾｸｼｮﾝﾔｵﾌｾｯﾄなどの結果表示画面

        // 面積
        AreaForm m_Area;

        // 距離角度座標計算
        AngleDistance_AngleForm m_AngleDistance_Angle;
        AngleDistance_CoordForm m_AngleDistance_Coord;
    
        // ｵﾌｾｯﾄ計算
        OffsetAngleForm m_OffsetAngle;    

        /// <summary>
        /// This is the designer's container, and Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //----------------------------------------------------------------------
        //
        // (基本)
        //
        //---------------------------------------------------------------------- 
        //----------------------------------------------------------------------
        // ｺﾝｽﾄﾗｸﾀ ｆｏｒ. 使用不可
        // 
        //----------------------------------------------------------------------     
        CogoPageManage()
        {
            // This constructor leaves m_Data null and never calls Init, so it adds no pages.
            InitializeComponent();
        }

        //----------------------------------------------------------------------
        // ｺﾝｽﾄﾗｸﾀ ｆｏｒ.
        // ﾃﾞｰﾀ(型):ｺﾝｽﾄﾗｸﾀの初期値[CogoData] 
        //----------------------------------------------------------------------
        public CogoPageManage(CogoData data)
        {
            // Exceptions from InitializeComponent or Init are caught here, so a failure can leave
            // the manager with only some of its pages added.
            try
            {
                // The wait cursor stays on while pages are built, and the finally block restores
                // the default cursor on both the success and failure paths.
                Cursor.Current = Cursors.WaitCursor;

                // m_Data must be set before Init runs, because Init switches on its CogoType and
                // every page constructor receives it.
                m_Data = data;
                InitializeComponent();
                // If data is null, reading m_Data.CogoType in Init throws, and that exception is
                // reported through the catch block below.
                Init();
            }
            catch (Exception ex)
            {
                // The cursor is reset before the message is shown, so the dialog does not appear
                // under the wait cursor.
                Cursor.Current = Cursors.Default;
                UIParts.ExceptionMessage.Show(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        // ﾌｫｰﾏｯﾄ画面初期化　（ｺﾝｽﾄﾗｸﾀで１回だけ呼ぶことを想定）
        void Init()
        {
            // For Road, or for any value not listed, no page is added and MoveToTheStartPage is
            // never called.
            switch ( m_Data.CogoType)
            {
                case CogoType.CrossPoint_4Point:
                    Init_CrossPoint_4Point();
                    break;

                case CogoType.CrossPoint_LineLine:
                    Init_CrossPoint_LineLine();
                    break;

                case CogoType.CrossPoint_LineCircle:
                    Init_CrossPoint_LineCircle();
                    break;

                case CogoType.CrossPoint_CircleCircle:
                    Init_CrossPoint_CircleCircle();
                    break;

                case CogoType.CrossPoint_Line_Perpendicurars:
                    Init_CrossPoint_Line_Perpendicurars();
                    break;

                case CogoType.Offset:
                    Init_Offset();
                    break;

                case CogoType.AngleDistance_Angle:
                    Init_AngleDistance_Angle();
                    break;

                case CogoType.AngleDistance_Coord:
                    Init_AngleDistance_Coord();
                    break;

                case CogoType.Areas:
                    Init_Area();
                    break;

                case CogoType.Road:
                    break;
            }
        }

        // ４ﾎﾟｲﾝﾄ
        void Init_CrossPoint_4Point()
        {
            // The null checks keep repeated calls from adding the same page twice, and the order
            // of Add calls sets the page order: here the line-line input is page 0 and the results
            // are page 1.
            if (m_DefLineLine == null)
            {
                m_DefLineLine = new DefinitionLineLineForm(m_Data);
                this.Add(m_DefLineLine);
            }

            if(m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            // This shows the first page that was added, which is the input page rather than the
            // results.
            MoveToTheStartPage(0);
        }


        // Line - Line
        void Init_CrossPoint_LineLine()
        {
            if(m_DefLine1 == null)
            {
                // Index 0 marks the first line's input page.
                m_DefLine1 = new DefinitionLineForm(m_Data, 0);
                Add(m_DefLine1);
            }

            if(m_DefLine2 == null)
            {
                m_DefLine2 = new DefinitionLineForm(m_Data, 1);
                Add(m_DefLine2);
            }

            if( m_Results == null )
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            MoveToTheStartPage(0);
        }
        
        // Line - Circle
        void Init_CrossPoint_LineCircle()
        {
            if (m_DefLine1 == null)
            {
                m_DefLine1 = new DefinitionLineForm(m_Data, 0);
                Add(m_DefLine1);
            }

            if (m_DefCircle == null)
            {
                // Line-circle uses one line page at index 0 and one circle page before the results
                // page.
                m_DefCircle = new DefinitionCircleForm(m_Data);
                Add(m_DefCircle);
            }

            if(m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            MoveToTheStartPage(0);
        }

        // Circle - Circle
        void Init_CrossPoint_CircleCircle()
        {
            // Circle-circle adds only a single DefinitionCircleForm page, followed by the results
            // page.
            if(m_DefCircle == null)
            {
                m_DefCircle = new DefinitionCircleForm(m_Data);
                Add(m_DefCircle);
            }

            if(m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            MoveToTheStartPage(0);
        }

        //垂足両側
        void Init_CrossPoint_Line_Perpendicurars()
        {
            // This case needs only one line page, at index 0, followed by the results.
            if(m_DefLine1 == null)
            {
                m_DefLine1 = new DefinitionLineForm(m_Data, 0);
                Add(m_DefLine1);
            }

            if(m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            MoveToTheStartPage(0);
        }

        void Init_Offset()
        {
            // The offset sequence is line page, offset length page, then results, in that order.
            if(m_DefLine1 == null)
            {
                m_DefLine1 = new DefinitionLineForm(m_Data, 0);
                Add(m_DefLine1);
            }

            if( m_OffsetLength == null )
            {
                m_OffsetLength = new OffsetLengthForm(m_Data);
                Add(m_OffsetLength);
            }

            if(m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            MoveToTheStartPage(0);
        }

        void Init_AngleDistance_Angle()
        {
            // The angle variant shows its single input page and then the results page.
            if(m_AngleDistance_Angle == null)
            {
                m_AngleDistance_Angle = new AngleDistance_AngleForm(m_Data);
                this.Add(m_AngleDistance_Angle);
            }

            if(m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }
            MoveToTheStartPage(0);
        }

        void Init_AngleDistance_Coord()
        {
            // The coordinate variant adds an extra OffsetAngleForm page between its input page and
            // the results page, for three pages in all.
            if(m_AngleDistance_Coord == null)
            {
                m_AngleDistance_Coord = new AngleDistance_CoordForm(m_Data);
                this.Add(m_AngleDistance_Coord);
            }

            if(m_OffsetAngle == null)
            {
                m_OffsetAngle = new OffsetAngleForm(m_Data);
                this.Add(m_OffsetAngle);
            }

            if(m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }
            MoveToTheStartPage(0);
        }

        void Init_Area()
        {
            // The area sequence has only the AreaForm page and creates no results page.
            if(m_Area == null)
            {
                m_Area = new AreaForm(m_Data);
                this.Add(m_Area);
            }

            // Only the area case changes the cancel button type, setting it to Exit.
            ButtonCancelType = UIParts.ButtonCancelType.Exit;
            MoveToTheStartPage(0);
        }
        
        #region "Dispose"
        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, meaning the call came
            // from Dispose() and not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is disposed in every case, so it can release its own resources.
            base.Dispose(disposing);
        }
        #endregion

        // ************************  ｺﾝﾎﾟｰﾈﾝﾄ内容部分 ************************
        // ※ GUI上で編集してください
        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogoPageManage));
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // CogoPageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "CogoPageManage";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
