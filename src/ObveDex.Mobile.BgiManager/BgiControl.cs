/*
 * Loads background-image records from the database into BgiControl objects and writes edits to
 * titles, visibility and layer settings back. SearchDB first asks a BgiManager whether any
 * background image exists. It then reads the TblBgiManager rows and, for each row, the TblBgiLayer
 * rows found for its BgiID, converting them to BgiLayer objects. EditManager and EditLayer convert
 * objects back to table objects and call UpdateToDB one item at a time. DeleteDB removes a manager
 * row and then its layer rows by ID, and GetBgiLayerName builds the layer name used for a
 * background ID.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.BgiManager
{
    /// <summary>
    /// 背景画像を管理するテーブル情報UIを管理するクラス
    /// </summary>
    public class BgiControl
    {
        /// <summary>
        /// テーブルの情報
        /// </summary>
        private TblBgiManager tblBgiManager;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BgiControl(TblBgiManager inptu)
        {
            // The row is kept by reference, so Title and Visible set through this control change
            // the caller's TblBgiManager object too; nothing reaches the database until
            // EditManager is called with this control.
            tblBgiManager = inptu;
        }

        /// <summary>
        /// 背景IDを返す
        /// </summary>
        public int BgiID { get { return tblBgiManager.BgiID; } }

        /// <summary>
        /// タイトルを返す
        /// </summary>
        public string Title { get { return tblBgiManager.Title; } set {tblBgiManager.Title = value; } }

        /// <summary>
        /// Cad表示visibillityを返す
        /// </summary>
        public bool Visible { get { return tblBgiManager.Visible; }  set { tblBgiManager.Visible = value; } }

        /// <summary>
        /// 背景レイヤーのリストを返す
        /// </summary>
        public List<BgiLayer> BgiLayers { get; private set; }

        /// <summary>
        /// ＤＢを検索して背景Imageがあるかどうか確認する
        /// </summary>
        public static List<BgiControl> SearchDB(DBConnection dbConnection)
        {
            // Uses no filter and puts the highest BgiID first; a null result from the private
            // overload is passed straight through.
            string orederCondition = "BgiID DESC";
            return SearchDB(dbConnection, null, orederCondition);
        }

        /// <summary>
        /// ＤＢを検索して
        /// </summary>
        private static List<BgiControl> SearchDB(DBConnection dbConnection, String searchCondition, String orderCondition)
        {
            // Returns null for a null connection, when no background image exists, or when the
            // manager query finds no rows; otherwise it returns one control per row in query
            // order, each with its layers attached.
            if (dbConnection == null)
            {
                //処理を抜ける
                return null;
            }
            var bgimgr = new BgiManager(dbConnection);
            // This check runs before any table is read, so a database without background images
            // returns null without querying the BgiManager rows.
            bool has_bi = bgimgr.HasBackGroundImage();
            if (has_bi == false)
            {
                return null;
            }

            List<TblBgiManager> tblManager = TblBgiManager.SearchDB(dbConnection, searchCondition, orderCondition);
            if (tblManager != null)
            {
                List<BgiControl> returnData = new List<BgiControl>(tblManager.Count);
                foreach (var manager in tblManager)
                {
                    // For a row with BgiID 5, the layers come from TblBgiLayer.SearchDB for ID 5
                    // and end up on that row's control.
                    List<TblBgiLayer> layers = TblBgiLayer.SearchDB(dbConnection, manager.BgiID);
                    returnData.Add(new BgiControl(manager));
                    // The control just added is the last element of the list. BgiLayers is set
                    // only here and is null when no layer rows came back, so a control built any
                    // other way also has null BgiLayers.
                    returnData[returnData.Count - 1].BgiLayers = ConvertTblBgiLayersToBgiLayers(layers);
                }

                return returnData;
            }

            return null;
        }


        /// <summary>
        /// TblBgiLayerのリストをBgiLayerのリストに変更する
        /// </summary>
        /// <param name="input">変更元データ</param>
        /// <returns>変更先データ</returns>
        private static List<BgiLayer> ConvertTblBgiLayersToBgiLayers(List<TblBgiLayer> input)
        {
            // Stays null unless input has at least one item, so callers get null rather than an
            // empty list; the list is created on the first item.
            List<BgiLayer> result = null;
            if (input != null)
            {
                foreach (var item in input)
                {
                    var layer = ConvertTblBgiLayerToBgiLayer(item);
                    if (result == null)
                    {
                        result = new List<BgiLayer>();
                    }
                    //戻り値に追加する
                    result.Add(layer);
                }
            }
            return result;
        }

        /// <summary>
        /// TblBgiLayerをBgiLayerに変更する
        /// </summary>
        /// <param name="input">変更元オブジェクト</param>
        /// <returns>変更先オブジェクト</returns>
        private static BgiLayer ConvertTblBgiLayerToBgiLayer(TblBgiLayer input)
        {
            // Copies the fields one to one, renaming LayerName to Name and casting the stored
            // integer line style to the CAD enum; a null input gives null.
            if (input != null)
            {
                return new BgiLayer()
                {
                    BgiID = input.BgiID,
                    ColorCode = input.ColorCode,
                    LayerID = input.LayerID,
                    LineStyle = (CadEntity.LineStyle)(input.LineStyle),
                    Name = input.LayerName,
                    Visible = input.Visible,
                };
            }
            return null;
        }

        /// <summary>
        /// 背景レイヤーを設定する
        /// </summary>
        public static bool EditLayer(DBConnection dbConnection, List<BgiLayer> list)
        {
            // Updates each layer in list order and returns true once all updates have run, without
            // checking how many rows each one changed; it returns false and writes nothing if
            // either argument is null.
            if (dbConnection != null && list != null)
            {
                foreach (var item in list)
                {
                    var tblLayer = ConvertBgiLayerToTblBgiLayer(item);
                    tblLayer.UpdateToDB(dbConnection);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// BgiLayerをTblBgiLayerに変更する
        /// </summary>
        /// <param name="input">変更元オブジェクト</param>
        /// <returns>変更先オブジェクト</returns>
        private static TblBgiLayer ConvertBgiLayerToTblBgiLayer(BgiLayer input)
        {
            // Reverse of ConvertTblBgiLayerToBgiLayer: Name goes to LayerName and the line-style
            // enum is stored as its integer value.
            if (input != null)
            {
                return new TblBgiLayer()
                {
                    BgiID = input.BgiID,
                    ColorCode = input.ColorCode,
                    LayerID = input.LayerID,
                    LineStyle = (int)input.LineStyle,
                    LayerName = input.Name,
                    Visible = input.Visible,
                };
            }
            return null;
        }


        /// <summary>
        /// 背景IDを設定する
        /// </summary>
        public static bool EditManager(DBConnection dbConnection, List<BgiControl> list)
        {
            // Saves the title and visibility of each control through a new TblBgiManager; as in
            // EditLayer, true means every update ran, not that a row changed.
            if (dbConnection != null && list != null)
            {
                foreach (var item in list)
                {
                    var tblLayer = ConvertBgiControlToTblBgiManager(item);
                    tblLayer.UpdateToDB(dbConnection);
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// BgiControlをTblBgiManagerに変更する
        /// </summary>
        /// <param name="input">変更元オブジェクト</param>
        /// <returns>変更先オブジェクト</returns>
        private static TblBgiManager ConvertBgiControlToTblBgiManager(BgiControl input)
        {
            // Copies only BgiID, Title and Visible; layers are saved separately through EditLayer.
            if (input != null)
            {
                return new TblBgiManager()
                {
                    BgiID = input.BgiID,
                    Title = input.Title,
                    Visible = input.Visible,
                };
            }
            return null;
        }

        /// <summary>
        /// 背景画像を削除する
        /// </summary>
        public static bool DeleteDB(DBConnection dbConnection, int bgiID)
        {
            // For a positive ID, deletes the manager row and then the layer rows, and returns true
            // whatever the row counts were; it returns false for a null connection or an ID of
            // zero or below.
            if (dbConnection != null && bgiID > 0)
            {
                TblBgiManager.DeleteFromDB(dbConnection, bgiID);
                TblBgiLayer.DeleteFromDB(dbConnection, bgiID);

                return true;
            }
            return false;
        }


        /// <summary>
        /// 背景レイヤー名のヘッダ
        /// </summary>
        public static string BgiLayerHeader { get { return "@Bgi:"; } }

        /// <summary>
        /// 背景レイヤー名を返す
        /// </summary>
        /// <param name="bgiID">チェックする背景ＩＤ</param>
        /// <returns>設定する背景レイヤー名</returns>
        public static string GetBgiLayerName(int bgiID)
        {
            string stringBgiID = bgiID.ToString();
            // The result is the header, the ID and a trailing colon; for bgiID 12 this gives
            // "@Bgi:12:".
            return string.Format("{0}{1}:", BgiLayerHeader, stringBgiID);
        }
    }
}
