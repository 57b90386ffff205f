/*
 * Moves background image data between the database behind a DataCenter and a RoadCadControl:
 * LoadBgiData reads it and draws it, and DeleteBgiData removes it from both. Both methods return
 * false only when either argument is null.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    public class BgiDataTool
    {
        public static bool LoadBgiData(DataCenter dataCenter, RoadCadControl roadCadControl)
        {
            if (dataCenter != null && roadCadControl != null)
            {
                BgiManager.BgiManager bgiManager = new BgiManager.BgiManager(dataCenter.DBConnection);
                // When no image is stored, nothing is read or redrawn and the existing CAD layers
                // stay, yet true is still returned. Otherwise old layers are removed before the
                // new data is drawn.
                if (bgiManager.HasBackGroundImage())
                {
                    //背景図情報の取得
                    dataCenter.BgiData = bgiManager.ReadBackGroundImage();

                    //過去のレイヤーとオブジェクトの削除
					roadCadControl.DeleteBackGroundImageLayers(-1);

                    //レイヤーとオブジェクトの描画
                    dataCenter.BgiData.ToCadData(roadCadControl);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Truncates the stored images first, then removes the layers from the CAD control.
        /// dataCenter.BgiData is not reset.
        /// </summary>
        public static bool DeleteBgiData(DataCenter dataCenter, RoadCadControl roadCadControl)
        {
            if (dataCenter != null && roadCadControl != null)
            {
                //背景図情報の削除
                BgiManager.BgiManager bgiManager = new BgiManager.BgiManager(dataCenter.DBConnection);
                bgiManager.TruncateBackGroundImages();

                //過去のレイヤーとオブジェクトの削除
                roadCadControl.DeleteBackGroundImageLayers(-1);

                return true;
            }
            return false;
        }
    }
}
