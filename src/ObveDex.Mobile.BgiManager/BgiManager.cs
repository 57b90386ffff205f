/*
 * Wraps one database connection to import DXF drawings and to read the stored background image
 * back. Import is handed off to DxfImporter. Reading builds a BgiData in two passes. ReadLayers
 * loads every BgiLayer row into the result and into a map keyed by LayerID. ReadEntities then
 * walks BgiEntity rows in BgiID and EOrder order, and each row pulls its detail row from the table
 * that matches its type, using a prepared command per table. An entity is kept only when its
 * detail row is found, and a polyline also needs at least two vertices. Nullable Z columns become
 * Common.Distance.DataEmpty.
 */
using ObveDex.Mobile.BgiManager.DXF;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.BgiManager
{
    public class BgiManager
    {
        /// <summary>
        /// Connection shared by every method. Only HasBackGroundImage checks it for null before
        /// use.
        /// </summary>
        DBConnection conDB_;

        public BgiManager(DBConnection conDB)
        {
            conDB_ = conDB;
        } // BgiManager

        /// <summary>
        /// Imports a DXF file into the background image tables.
        /// </summary>
        /// <param name="dxfFilePath">Path of the DXF file, e.g. D:\TestData\temp.dxf</param>
        /// <param name="expandBlocks">Whether blocks are expanded.</param>
        /// <param name="importText">set whether the text is imported.</param>
        public void ImportFromDXF(string dxfFilePath, bool expandBlocks, bool importText)
        {
            // Forwards to the four-argument overload with no progress callback, and its boolean
            // result is dropped here.
            ImportFromDXF(dxfFilePath, expandBlocks, importText, null);
        } // ImportFromDXF

        /// <summary>
        /// Imports a DXF file into the background image tables.
        /// </summary>
        /// <param name="dxfFilePath">Path of the DXF file, e.g. D:\TestData\temp.dxf</param>
        /// <param name="expandBlocks">Whether blocks are expanded.</param>
        /// <param name="importText">set whether the text is imported.</param>
        /// <param name="progressCallback">Progress callback; may be null.</param>
        /// <returns>true if the import succeeded, otherwise false</returns>
        public bool ImportFromDXF(string dxfFilePath, bool expandBlocks, bool importText, ImportProgressDelegate progressCallback)
        {
            // A fresh importer is made for each call. The connection, both flags and the callback
            // are passed through, and its success flag is returned unchanged.
            DxfImporter dxfImporter = new DxfImporter();
            if (dxfImporter.Import(dxfFilePath, conDB_, expandBlocks, importText, progressCallback))
            {
                return true;
            }

            return false;
        } // ImportFromDXF

        /// <summary>
        /// Removes all stored background image data.
        /// </summary>
        public void TruncateBackGroundImages()
        {
            // Clearing the tables is done entirely by DBEngine on this connection.
            DBEngine.TruncateBackGroundImageTables(conDB_);
        } // TruncateBackGroundImages

        /// <summary>
        /// Determines whether background image data exists.
        /// </summary>
        public bool HasBackGroundImage()
        {
            // Stays false when the connection is null, when the table is absent, or when the table
            // is empty.
            bool bHasBgi = false;
            if (conDB_ != null)
            {
                using (SqlCeCommand sqlCommand = conDB_.SqlConnection.CreateCommand())
                {
                    // Each query is "SELECT 1 WHERE EXISTS", which yields either one row or none,
                    // so ExecuteScalar returns null when the condition fails. The schema check
                    // comes first so the row query never runs against a table named BgiManager
                    // that doesn't exist.
                    sqlCommand.CommandText = "SELECT 1 WHERE EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'BgiManager' AND TABLE_TYPE = 'TABLE')";
                    if (sqlCommand.ExecuteScalar() != null)
                    {
                        // Reuses the same command object with new text once the table is known to
                        // exist.
                        sqlCommand.CommandText = "SELECT 1 WHERE EXISTS(SELECT * FROM BgiManager)";
                        bHasBgi = (sqlCommand.ExecuteScalar() != null);
                    } // if
                } // using
            } // if
            return bHasBgi;
        } // HasBackGroundImage

        public BgiData ReadBackGroundImage()
        {
            BgiData bgi = new BgiData();
            // Maps LayerID to layer. ReadLayers fills it and ReadEntityBase reads it, so layers
            // must be loaded before entities.
            Dictionary<int, BgiLayer> layerMap = new Dictionary<int, BgiLayer>();
            ReadLayers(bgi, layerMap);
            ReadEntities(bgi, layerMap);
            return bgi;
        } // ReadBackGroundImage

        void ReadLayers(BgiData bgi, Dictionary<int, BgiLayer> layerMap)
        {
            // Both collections are cleared first so the rows read below are the only content.
            bgi.Layers.Clear();
            layerMap.Clear();
            using (SqlCeCommand sqlCommand = conDB_.SqlConnection.CreateCommand())
            {
                sqlCommand.CommandText = "SELECT * FROM BgiLayer";
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
                {
                    while (reader.Read())
                    {
                        BgiLayer layer = new BgiLayer();
                        layer.BgiID = (int)reader["BgiID"];
                        layer.LayerID = (int)reader["LayerID"];
                        layer.Name = (string)reader["LayerName"];
                        layer.ColorCode = (int)reader["ColorCode"];
                        // The stored integer is cast straight to the LineStyle enum.
                        layer.LineStyle = (CadEntity.LineStyle)reader["LineStyle"];
                        layer.Visible = (bool)reader["Visible"];
                        bgi.Layers.Add(layer);
                        // Dictionary.Add throws ArgumentException if two rows share a LayerID.
                        layerMap.Add(layer.LayerID, layer);
                    } // while
                } // using
            } // using
        } // ReadLayers

        void ReadEntities(BgiData bgi, Dictionary<int, BgiLayer> layerMap)
        {
            // One command per table. They are created once and reused for every entity row instead
            // of being rebuilt per entity.
            using (SqlCeCommand cmdEnt = conDB_.SqlConnection.CreateCommand())
            using (SqlCeCommand cmdPts = conDB_.SqlConnection.CreateCommand())
            using (SqlCeCommand cmdCir = conDB_.SqlConnection.CreateCommand())
            using (SqlCeCommand cmdLin = conDB_.SqlConnection.CreateCommand())
            using (SqlCeCommand cmdTxt = conDB_.SqlConnection.CreateCommand())
            using (SqlCeCommand cmdPly = conDB_.SqlConnection.CreateCommand())
            using (SqlCeCommand cmdVtx = conDB_.SqlConnection.CreateCommand())
            {
                // Ordering by BgiID and then EOrder decides the order in which entities are
                // appended to bgi.Entities.
                cmdEnt.CommandText = "SELECT * FROM BgiEntity ORDER BY BgiID, EOrder";
                cmdEnt.Prepare();
                // Each detail command is prepared once with an @EntityID parameter. Per entity,
                // only the parameter value is changed before the command runs.
                cmdPts.CommandText = "SELECT * FROM BgiEntityPoint WHERE EntityID = @EntityID";
                cmdPts.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
                cmdPts.Prepare();
                cmdCir.CommandText = "SELECT * FROM BgiEntityCircle WHERE EntityID = @EntityID";
                cmdCir.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
                cmdCir.Prepare();
                cmdLin.CommandText = "SELECT * FROM BgiEntityLine WHERE EntityID = @EntityID";
                cmdLin.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
                cmdLin.Prepare();
                cmdTxt.CommandText = "SELECT * FROM BgiEntityText WHERE EntityID = @EntityID";
                cmdTxt.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
                cmdTxt.Prepare();
                cmdPly.CommandText = "SELECT * FROM BgiEntityPolyline WHERE EntityID = @EntityID";
                cmdPly.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
                cmdPly.Prepare();
                // Vertices come back sorted by VOrder, which becomes the order in the polyline's
                // vertex list.
                cmdVtx.CommandText = "SELECT * FROM BgiPolylineVertex WHERE EntityID = @EntityID ORDER BY EntityID, VOrder";
                cmdVtx.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
                cmdVtx.Prepare();
                using (SqlCeDataReader readarEnt = SqlCeCommandTool.ExecuteReader(cmdEnt))
                {
                    while (readarEnt.Read())
                    {
                        // Null means the EntityType value matched none of the five handled types,
                        // so the row is skipped.
                        BgiEntityBase en = ReadEntityBase(readarEnt, layerMap);
                        if (en != null)
                        {
                            // Set by the matching reader. It ends up true only when the detail row
                            // was found and, for polylines, enough vertices were read.
                            bool bOK = false;
                            switch (en.Type)
                            {
                                case CadEntity.EntityType.Point:
                                    bOK = ReadEntityPoint(cmdPts, (BgiEntityPoint)en);
                                    break;
                                case CadEntity.EntityType.Circle:
                                    bOK = ReadEntityCircle(cmdCir, (BgiEntityCircle)en);
                                    break;
                                case CadEntity.EntityType.Line:
                                    bOK = ReadEntityLine(cmdLin, (BgiEntityLine)en);
                                    break;
                                case CadEntity.EntityType.Text:
                                    bOK = ReadEntityText(cmdTxt, (BgiEntityText)en);
                                    break;
                                case CadEntity.EntityType.Polyline:
                                    bOK = ReadEntityPolyline(cmdPly, (BgiEntityPolyline)en, cmdVtx);
                                    break;
                            } // switch
                            if (bOK) bgi.Entities.Add(en);
                        } // if
                    } // while
                } // using
            } // using
        } // ReadEntities

        BgiEntityBase ReadEntityBase(SqlCeDataReader reader, Dictionary<int, BgiLayer> layerMap)
        {
            BgiEntityBase en;
            // The EntityType column is cast to the enum. Any value outside the five cases below
            // returns null before any other column is read.
            switch ((CadEntity.EntityType)reader["EntityType"])
            {
                case CadEntity.EntityType.Point:
                    en = new BgiEntityPoint();
                    break;
                case CadEntity.EntityType.Circle:
                    en = new BgiEntityCircle();
                    break;
                case CadEntity.EntityType.Line:
                    en = new BgiEntityLine();
                    break;
                case CadEntity.EntityType.Text:
                    en = new BgiEntityText();
                    break;
                case CadEntity.EntityType.Polyline:
                    en = new BgiEntityPolyline();
                    break;
                default:
                    return null;
            }
            en.EntityID = (int)reader["EntityID"];
            en.EOrder = (int)reader["EOrder"];
            en.ColorCode = (int)reader["ColorCode"];
            en.LineStyle = (CadEntity.LineStyle)reader["LineStyle"];
            // The Dictionary indexer throws KeyNotFoundException if the entity's LayerID was not
            // among the layers loaded by ReadLayers.
            en.Layer = layerMap[(int)reader["LayerID"]];
            en.SourceType = (SrcEntityType)reader["SourceType"];
            return en;
        } // ReadEntityBase

        bool ReadEntityPoint(SqlCeCommand sqlCommand, BgiEntityPoint en)
        {
            bool success = false;
            // Sets the entity's id on the shared prepared command, then reads only the first
            // matching row.
            sqlCommand.Parameters["@EntityID"].Value = en.EntityID;
            using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
            {
                if (reader.Read())
                {
                    // The Coordinate is built from N, E, Z in that order. A DBNull Z becomes
                    // Distance.DataEmpty, while N and E are unboxed directly.
                    en.P = new Common.Coordinate((double)reader["N"], (double)reader["E"], 
                        reader["Z"] == DBNull.Value ? Common.Distance.DataEmpty : (double)reader["Z"]);
                    success = true;
                } // if
            } // using
            return success;
        } // ReadEntityPoint

        bool ReadEntityCircle(SqlCeCommand sqlCommand, BgiEntityCircle en)
        {
            bool success = false;
            sqlCommand.Parameters["@EntityID"].Value = en.EntityID;
            using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
            {
                if (reader.Read())
                {
                    // The centre uses the same N, E, Z layout and the same null-Z rule as points.
                    en.Center = new Common.Coordinate((double)reader["CenterN"], (double)reader["CenterE"],
                        reader["CenterZ"] == DBNull.Value ? Common.Distance.DataEmpty : (double)reader["CenterZ"]);
                    en.Radius = (double)reader["Radius"];
                    success = true;
                } // if
            } // using
            return success;
        } // ReadEntityCircle

        bool ReadEntityLine(SqlCeCommand sqlCommand, BgiEntityLine en)
        {
            bool success = false;
            sqlCommand.Parameters["@EntityID"].Value = en.EntityID;
            using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
            {
                if (reader.Read())
                {
                    // Both endpoints follow the point layout with their own 1 and 2 column
                    // suffixes. Bulge is read as a plain double.
                    en.P1 = new Common.Coordinate((double)reader["N1"], (double)reader["E1"],
                        reader["Z1"] == DBNull.Value ? Common.Distance.DataEmpty : (double)reader["Z1"]);
                    en.P2 = new Common.Coordinate((double)reader["N2"], (double)reader["E2"],
                        reader["Z2"] == DBNull.Value ? Common.Distance.DataEmpty : (double)reader["Z2"]);
                    en.Bulge = (double)reader["Bulge"];
                    success = true;
                } // if
            } // using
            return success;
        } // ReadEntityLine

        bool ReadEntityText(SqlCeCommand sqlCommand, BgiEntityText en)
        {
            bool success = false;
            sqlCommand.Parameters["@EntityID"].Value = en.EntityID;
            using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
            {
                if (reader.Read())
                {
                    // Anchor is cast from its stored value to CadTextEntity.AnchorPosition.
                    // Rotation fills RotationAngle.
                    en.BasePoint = new Common.Coordinate((double)reader["N"], (double)reader["E"],
                        reader["Z"] == DBNull.Value ? Common.Distance.DataEmpty : (double)reader["Z"]);
                    en.Height = (double)reader["Height"];
                    en.Anchor = (CadTextEntity.AnchorPosition)reader["Anchor"];
                    en.RotationAngle = (double)reader["Rotation"];
                    en.Text = (string)reader["Text"];
                    success = true;
                } // if
            } // using
            return success;
        } // ReadEntityText

        bool ReadEntityPolyline(SqlCeCommand sqlCommand, BgiEntityPolyline en, SqlCeCommand sqlVertex)
        {
            bool success = false;
            // The chained assignment puts the same id into both the polyline command and the
            // vertex command.
            sqlCommand.Parameters["@EntityID"].Value = sqlVertex.Parameters["@EntityID"].Value = en.EntityID;
            using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
            {
                if (reader.Read())
                {
                    en.Closed = (bool)reader["Closed"];
                    // Cleared before refilling so vertices never pile up on an entity that is read
                    // again.
                    en.Vertices.Clear();
                    using (SqlCeDataReader readerV = SqlCeCommandTool.ExecuteReader(sqlVertex))
                    {
                        while (readerV.Read())
                        {
                            BgiVertex v = new BgiVertex();
                            v.VOrder = (int)readerV["VOrder"];
                            v.P = new Common.Coordinate((double)readerV["N"], (double)readerV["E"],
                                readerV["Z"] == DBNull.Value ? Common.Distance.DataEmpty : (double)readerV["Z"]);
                            v.Bulge = (double)readerV["Bulge"];
                            en.Vertices.Add(v);
                        } // while
                    } // using
                    // If only one vertex row exists, for example, the list is emptied and false is
                    // returned, so ReadEntities leaves this polyline out of the result.
                    if (en.Vertices.Count < 2)
                    {
                        en.Vertices.Clear();
                    } else
                    {
                        success = true;
                    } // if
                } // if
            } // using 
            return success;
        } // ReadEntityPolyline
    } // BgiManager
}
