/*
 * Imports a DXF drawing into the background-image tables of a SQL Server CE database in two
 * phases. ReadFromDXF parses the file section by section into the shared fields dxfInfo_ and
 * entitiesSection_. WriteToDB then counts the rows to write, opens one transaction, and prepares
 * one reusable insert command per table. It writes a BgiManager row, then every layer, then each
 * entity with a running drawing order. INSERT entities are flattened recursively: block members
 * are copied, take style from the insert, and are moved by its base point, scale, rotation and
 * insertion point. blocksInProgress_ is shared by counting and expansion to stop a block from
 * expanding inside itself.
 */
using System;
using System.IO;
using System.Collections.Generic;

using ObveDex.Mobile.DBManager;

using ObveDex.Mobile.BgiManager;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

using System.Data.SqlServerCe;

namespace ObveDex.Mobile.BgiManager.DXF
{
    /// <summary>
    /// Parse results live in fields between ReadFromDXF and WriteToDB, so Import must run those two
    /// in that order on the same instance. The prepared command fields exist only while WriteToDB
    /// runs.
    /// </summary>
    internal class DxfImporter
    {
        #region フィールド

        /// <summary>
        /// Filled by ReadFromDXF with the header, layer table and block definitions. It stays null
        /// until then, and the write and expansion helpers all dereference it.
        /// </summary>
        private DxfInfo            dxfInfo_;
        /// <summary>
        /// Holds the top-level entities from the ENTITIES section. WriteToDB walks this list in
        /// order to assign drawing order.
        /// </summary>
        private DxfSectionEntities entitiesSection_;

        /// <summary>
        /// These prepared commands are all created by CreateSqlCommand and bound to the
        /// connection's transaction. Each is reused for every row of its table by changing only
        /// parameter values. DisposeSqlCommand releases them and resets them to null in WriteToDB's
        /// finally block.
        /// </summary>
        private SqlCeCommand sqlcmdLayer_    = null;
        private SqlCeCommand sqlcmdEnBase_   = null;
        private SqlCeCommand sqlcmdEnPoint_  = null;
        private SqlCeCommand sqlcmdEnCircle_ = null;
        private SqlCeCommand sqlcmdEnLine_   = null;
        private SqlCeCommand sqlcmdEnText_   = null;
        private SqlCeCommand sqlcmdEnPoly_   = null;
        private SqlCeCommand sqlcmdPolyVertex_ = null;

        // 展開中のブロック（循環参照の検出用）
        private readonly List<DxfBlock> blocksInProgress_ = new List<DxfBlock>();

        /// <summary>
        /// UpdateProgress maps written rows linearly onto the remaining 75 points. Example: with 25
        /// here, writing half the rows reports (int)(0.5 * 75) + 25 = 62.
        /// </summary>
        public const int RatioOfRead = 25;  // DXFファイルの読み込みが占める割合（％）

        #endregion

        #region コンストラクタ
        /// <summary>
        /// Both parse results start null and are only created by ReadFromDXF.
        /// </summary>
        public DxfImporter()
        {
            dxfInfo_        = null;
            entitiesSection_ = null;
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// Returns false only for an empty path or a null connection, and then touches neither the
        /// file nor the database. Otherwise it returns true, or lets an exception from reading or
        /// writing propagate; WriteToDB rolls its transaction back before rethrowing.
        /// </summary>
        public bool Import(string path, DBConnection conDB, 
                                         bool expandBlocks, bool importText,
                                         ImportProgressDelegate progressCallback)
        {
            if((string.IsNullOrEmpty(path) == true)||
               (conDB == null))
            {
                return false;
            }

            // This BgiManager instance is used only to check whether the background-image tables
            // exist. The check and table creation run before the file is read and before WriteToDB
            // begins its transaction.
            BgiManager baseBgi = new BgiManager(conDB);

            if(baseBgi.HasBackGroundImage() == false)
            {  
                // テーブルが無ければ作る
                DBEngine.AddBackGroundImageTables(conDB);
            }

            // Reading must come first because WriteToDB reads the fields it fills. The imported
            // drawing is titled with the file name minus extension, so "site.dxf" becomes "site".
            ReadFromDXF(path, expandBlocks, importText, progressCallback);
            WriteToDB(conDB, Path.GetFileNameWithoutExtension(path), progressCallback);

            return true;
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// Loops over section signatures until ReadSectionSignature returns null. HEADER, TABLES,
        /// BLOCKS and ENTITIES are loaded into dxfInfo_ or entitiesSection_, and any other section
        /// is skipped so the reader stays positioned at the next section. The import options and
        /// progress callback are handed to DxfInfo, so the loaders see them.
        /// </summary>
        private void ReadFromDXF(string path, bool expandBlocks, bool importText, ImportProgressDelegate progressCallback)
        {
            using (DxfReader reader = new DxfReader(path))
            {
                dxfInfo_        = new DxfInfo(expandBlocks, importText, progressCallback);
                entitiesSection_ = new DxfSectionEntities();

                DxfPair pair;

                while ((pair = DxfSectionBase.ReadSectionSignature(reader)) != null)
                {
                    // The final true argument makes each section-name comparison case-insensitive,
                    // so "entities" matches as well as "ENTITIES".
                    if (string.Compare(pair.Data, "HEADER", true) == 0)
                    {
                        dxfInfo_.LoadHeader(reader);
                    }
                    else if (string.Compare(pair.Data, "TABLES", true) == 0)
                    {
                        dxfInfo_.LoadTables(reader);
                    }
                    else if (string.Compare(pair.Data, "BLOCKS", true) == 0)
                    {
                        // When blocks are not expanded, the BLOCKS section is skipped rather than
                        // loaded. CountEntityRecords and ExpandEntities both contribute nothing
                        // for a block name they cannot find.
                        if(expandBlocks        == true)
                        {
                            dxfInfo_.LoadBlocks(reader);
                        }
                        else
                        {
                            DxfSectionBase.Skip(reader, dxfInfo_);
                        }
                    }
                    else if (string.Compare(pair.Data, "ENTITIES", true) == 0)
                    {
                        entitiesSection_.Load(reader, dxfInfo_);
                    }
                    else
                    {
                        DxfSectionBase.Skip(reader, dxfInfo_);
                    }
                }
            }

            // レイヤー"0"を登録
            if(dxfInfo_.TablesSection.Layers.ContainsKey("0") == false)
            {
                // RegisterEnBase and ResolveDependency look layers up by name, and
                // ResolveDependency treats layer "0" specially. Adding the layer when the file
                // omits it lets lookups for "0" succeed. The added layer has only a name, so the
                // remaining properties are whatever DxfLayer gives a new instance.
                DxfLayer layer    = new DxfLayer();
                layer.Name        = "0";

                dxfInfo_.TablesSection.Layers.Add(layer.Name, layer);
            }

            // Both entity lists are optimized only after every section has been read and layer 0
            // exists, with dxfInfo_ passed in as context.
            entitiesSection_.OptimizeEntities(dxfInfo_);
            dxfInfo_.BlocksSection.OptimizeEntities(dxfInfo_);
        }

        /// <summary>
        /// The row total is the layer count plus one per entity that will be written, with inserts
        /// counted through their blocks. All inserts run inside one transaction. Any exception
        /// rolls everything back and is rethrown, and the prepared commands are released in every
        /// case.
        /// </summary>
        private void WriteToDB(DBConnection conDB, string bgiName, ImportProgressDelegate progressCallback)
        {
            // 総数を計算
            int totalRecords = dxfInfo_.TablesSection.Layers.Count;
            // Counts one per entity, not per polyline vertex row. Example: 3 layers, 2 top-level
            // lines and 1 insert of a block holding 4 lines give 3 + 2 + 4 = 9.
            CountEntityRecords(entitiesSection_.Entities, ref totalRecords);

            // The transaction must be started before CreateSqlCommand, because each command copies
            // conDB.Transaction when it is created.
            conDB.BeginTransaction();

            try
            {
                // SqlCommandを生成
                CreateSqlCommand(conDB);
                // 下図情報追加
                int bgiID = RegisterBgi(conDB, bgiName);

                // RegisterLayers returns the last percentage it reported. The entity loop
                // continues from that value, so it does not report the same percentage twice.
                int progress = RegisterLayers(conDB, 
                                              bgiID, 
                                              progressCallback, 
                                              totalRecords);

                // The written count starts at the layer count so that entity progress continues
                // where layer progress stopped.
                int written     = dxfInfo_.TablesSection.Layers.Count;
                // Advances once per stored entity, including each expanded block member. EOrder
                // therefore follows file order, with a block's contents taking the place of their
                // insert.
                int drawingOrder = 0;

                foreach (var en in entitiesSection_.Entities)
                {
                    if (en.Type == DxfEntityType.INSERT)
                    {
                        // The returned entities are already transformed copies. The list is empty
                        // if the block is unknown or is already being expanded.
                        List<DxfEntityBase> entities = ExpandEntities((DxfEntityInsert)en);

                        foreach (var e in entities)
                        {
                            RegisterEntity(conDB, bgiID, e, drawingOrder);
                            drawingOrder++;

                            written++;
                            UpdateProgress(progressCallback, written, totalRecords, ref progress);
                        }
                    }
                    else
                    {
                        RegisterEntity(conDB, bgiID, en, drawingOrder);
                        drawingOrder++;

                        written++;
                        UpdateProgress(progressCallback, written, totalRecords, ref progress);
                    }
                }
                conDB.CommitTransaction();
            }
            catch
            {
                // The bare throw rethrows the original exception with its stack trace after the
                // rollback.
                conDB.RollBackTransaction();
                throw;
            }
            finally
            {
                // SqlCommandを開放
                DisposeSqlCommand();
            }
        }

        /// <summary>
        /// Recursive. Each non-INSERT entity adds 1, and an INSERT adds the count of its block's
        /// entities. An unknown block name, or a block already on blocksInProgress_, adds 0.
        /// </summary>
        private void CountEntityRecords(List<DxfEntityBase> entities, ref int count)
        {
            foreach (var en in entities)
            {
                if (en.Type == DxfEntityType.INSERT)
                {
                    DxfEntityInsert ie = (DxfEntityInsert)en;

                    if (dxfInfo_.BlocksSection.Blocks.ContainsKey(ie.BlockName) == true)
                    {
                        DxfBlock block = dxfInfo_.BlocksSection.Blocks[ie.BlockName];

                        // The block is kept on the list only while its own contents are counted,
                        // and removed in finally. Example: if A inserts B twice, B is counted
                        // twice. If B in turn inserts A, that inner A is skipped.
                        if (blocksInProgress_.Contains(block) == false)
                        {
                            blocksInProgress_.Add(block);
                            try
                            {
                                CountEntityRecords(block.Entities, ref count);
                            }
                            finally
                            {
                                blocksInProgress_.Remove(block);
                            }
                        }
                    }
                }
                else
                {
                    ++count;
                }
            }
        }

        /// <summary>
        /// Builds one prepared insert command per target table: layers, the entity base row,
        /// points, circles, lines, text, polylines and vertices. Each command joins
        /// conDB.Transaction when one exists, declares typed and sized parameters, and is prepared
        /// once. Later calls only assign values. Z parameters are marked nullable so DBNull can be
        /// sent for 2D coordinates.
        /// </summary>
        private void CreateSqlCommand(DBConnection conDB)
        {
            sqlcmdLayer_ = conDB.SqlConnection.CreateCommand();

            if (conDB.Transaction != null)
            {
                sqlcmdLayer_.Transaction = conDB.Transaction;
            }

            sqlcmdLayer_.CommandText =
                "INSERT INTO BgiLayer " +
                "(BgiID, LayerName, ColorCode, LineStyle, Visible) " +
                "VALUES " +
                "(@BgiID, @LayerName, @ColorCode, @LineStyle, @Visible)";

            sqlcmdLayer_.Parameters.Clear();
            sqlcmdLayer_.Parameters.Add(new SqlCeParameter("@BgiID"    , System.Data.SqlDbType.Int));
            sqlcmdLayer_.Parameters.Add(new SqlCeParameter("@LayerName", System.Data.SqlDbType.NVarChar, 32));
            sqlcmdLayer_.Parameters.Add(new SqlCeParameter("@ColorCode", System.Data.SqlDbType.Int));
            sqlcmdLayer_.Parameters.Add(new SqlCeParameter("@LineStyle", System.Data.SqlDbType.Int));
            sqlcmdLayer_.Parameters.Add(new SqlCeParameter("@Visible"  , System.Data.SqlDbType.Bit));

            // Prepare is called after every parameter is declared. From then on, rows are written
            // by setting Value and executing.
            sqlcmdLayer_.Prepare();

            // BgiEntityテーブルマスタ
            sqlcmdEnBase_ = conDB.SqlConnection.CreateCommand();

            if (conDB.Transaction != null)
            {
                sqlcmdEnBase_.Transaction = conDB.Transaction;
            }
            sqlcmdEnBase_.CommandText =
                "INSERT INTO BgiEntity " +
                "(LayerID, BgiID, EOrder, EntityType, ColorCode, LineStyle, SourceType) " +
                "VALUES " +
                "(@LayerID, @BgiID, @EOrder, @EntityType, @ColorCode, @LineStyle, @SourceType)";

            sqlcmdEnBase_.Parameters.Clear();
            sqlcmdEnBase_.Parameters.Add(new SqlCeParameter("@LayerID"   , System.Data.SqlDbType.Int));
            sqlcmdEnBase_.Parameters.Add(new SqlCeParameter("@BgiID"     , System.Data.SqlDbType.Int));
            sqlcmdEnBase_.Parameters.Add(new SqlCeParameter("@EOrder"    , System.Data.SqlDbType.Int));
            sqlcmdEnBase_.Parameters.Add(new SqlCeParameter("@EntityType", System.Data.SqlDbType.Int));
            sqlcmdEnBase_.Parameters.Add(new SqlCeParameter("@ColorCode" , System.Data.SqlDbType.Int));
            sqlcmdEnBase_.Parameters.Add(new SqlCeParameter("@LineStyle" , System.Data.SqlDbType.Int));
            sqlcmdEnBase_.Parameters.Add(new SqlCeParameter("@SourceType", System.Data.SqlDbType.Int));

            sqlcmdEnBase_.Prepare();

            // Add Point
            sqlcmdEnPoint_ = conDB.SqlConnection.CreateCommand();

            if (conDB.Transaction != null)
            {
                sqlcmdEnPoint_.Transaction = conDB.Transaction;
            }
            sqlcmdEnPoint_.CommandText =
                "INSERT INTO BgiEntityPoint " +
                "(EntityID, N, E, Z) " +
                "VALUES " +
                "(@EntityID, @N, @E, @Z)";

            sqlcmdEnPoint_.Parameters.Clear();
            sqlcmdEnPoint_.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
            sqlcmdEnPoint_.Parameters.Add(new SqlCeParameter("@N"       , System.Data.SqlDbType.Float));
            sqlcmdEnPoint_.Parameters.Add(new SqlCeParameter("@E"       , System.Data.SqlDbType.Float));
            sqlcmdEnPoint_.Parameters.Add(new SqlCeParameter("@Z"       , System.Data.SqlDbType.Float));
            // Marked nullable because RegisterEnPoint sends DBNull when the point has no Z.
            sqlcmdEnPoint_.Parameters["@Z"].IsNullable = true;

            sqlcmdEnPoint_.Prepare();

            // Add Circle
            sqlcmdEnCircle_ = conDB.SqlConnection.CreateCommand();

            if (conDB.Transaction != null)
            {
                sqlcmdEnCircle_.Transaction = conDB.Transaction;
            }

            sqlcmdEnCircle_.CommandText =
                "INSERT INTO BgiEntityCircle " +
                "(EntityID, CenterN, CenterE, CenterZ, Radius) " +
                "VALUES " +
                "(@EntityID, @CenterN, @CenterE, @CenterZ, @Radius)";

            sqlcmdEnCircle_.Parameters.Clear();
            sqlcmdEnCircle_.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
            sqlcmdEnCircle_.Parameters.Add(new SqlCeParameter("@CenterN" , System.Data.SqlDbType.Float));
            sqlcmdEnCircle_.Parameters.Add(new SqlCeParameter("@CenterE" , System.Data.SqlDbType.Float));
            sqlcmdEnCircle_.Parameters.Add(new SqlCeParameter("@CenterZ" , System.Data.SqlDbType.Float));
            sqlcmdEnCircle_.Parameters["@CenterZ"].IsNullable = true;
            sqlcmdEnCircle_.Parameters.Add(new SqlCeParameter("@Radius"  , System.Data.SqlDbType.Float));

            sqlcmdEnCircle_.Prepare();

            // Add Line
            sqlcmdEnLine_ = conDB.SqlConnection.CreateCommand();

            if (conDB.Transaction != null)
            {
                sqlcmdEnLine_.Transaction = conDB.Transaction;
            }


            // RegisterEnArc also uses this command. A line row holds an arc when its Bulge is
            // nonzero.
            sqlcmdEnLine_.CommandText =
                "INSERT INTO BgiEntityLine " +
                "(EntityID, N1, E1, Z1, N2, E2, Z2, Bulge) " +
                "VALUES " +
                "(@EntityID, @N1, @E1, @Z1, @N2, @E2, @Z2, @Bulge)";

            sqlcmdEnLine_.Parameters.Clear();
            sqlcmdEnLine_.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
            sqlcmdEnLine_.Parameters.Add(new SqlCeParameter("@N1"      , System.Data.SqlDbType.Float));
            sqlcmdEnLine_.Parameters.Add(new SqlCeParameter("@E1"      , System.Data.SqlDbType.Float));
            sqlcmdEnLine_.Parameters.Add(new SqlCeParameter("@Z1"      , System.Data.SqlDbType.Float));
            sqlcmdEnLine_.Parameters["@Z1"].IsNullable = true;
            sqlcmdEnLine_.Parameters.Add(new SqlCeParameter("@N2"      , System.Data.SqlDbType.Float));
            sqlcmdEnLine_.Parameters.Add(new SqlCeParameter("@E2"      , System.Data.SqlDbType.Float));
            sqlcmdEnLine_.Parameters.Add(new SqlCeParameter("@Z2"      , System.Data.SqlDbType.Float));
            sqlcmdEnLine_.Parameters["@Z2"].IsNullable = true;
            sqlcmdEnLine_.Parameters.Add(new SqlCeParameter("@Bulge"   , System.Data.SqlDbType.Float));

            sqlcmdEnLine_.Prepare();

            // Add Text
            sqlcmdEnText_ = conDB.SqlConnection.CreateCommand();

            if (conDB.Transaction != null)
            {
                sqlcmdEnText_.Transaction = conDB.Transaction;
            }


            sqlcmdEnText_.CommandText =
                "INSERT INTO BgiEntityText " +
                "(EntityID, N, E, Z, Height, Anchor, Rotation, Text) " +
                "VALUES " +
                "(@EntityID, @N, @E, @Z, @Height, @Anchor, @Rotation, @Text)";

            sqlcmdEnText_.Parameters.Clear();
            sqlcmdEnText_.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
            sqlcmdEnText_.Parameters.Add(new SqlCeParameter("@N"       , System.Data.SqlDbType.Float));
            sqlcmdEnText_.Parameters.Add(new SqlCeParameter("@E"       , System.Data.SqlDbType.Float));
            sqlcmdEnText_.Parameters.Add(new SqlCeParameter("@Z"       , System.Data.SqlDbType.Float));
            sqlcmdEnText_.Parameters["@Z"].IsNullable = true;
            sqlcmdEnText_.Parameters.Add(new SqlCeParameter("@Height"  , System.Data.SqlDbType.Float));
            sqlcmdEnText_.Parameters.Add(new SqlCeParameter("@Anchor"  , System.Data.SqlDbType.Int));
            sqlcmdEnText_.Parameters.Add(new SqlCeParameter("@Rotation", System.Data.SqlDbType.Float));
            // Text longer than the declared 255-character size is passed through this parameter
            // definition.
            sqlcmdEnText_.Parameters.Add(new SqlCeParameter("@Text"    , System.Data.SqlDbType.NVarChar, 255));

            sqlcmdEnText_.Prepare();

            // Add Polyline
            sqlcmdEnPoly_ = conDB.SqlConnection.CreateCommand();

            if (conDB.Transaction != null)
            {
                sqlcmdEnPoly_.Transaction = conDB.Transaction;
            }


            sqlcmdEnPoly_.CommandText =
                "INSERT INTO BgiEntityPolyline " +
                "(EntityID, Closed) " +
                "VALUES " +
                "(@EntityID, @Closed)";

            sqlcmdEnPoly_.Parameters.Clear();
            sqlcmdEnPoly_.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
            sqlcmdEnPoly_.Parameters.Add(new SqlCeParameter("@Closed"  , System.Data.SqlDbType.Bit));

            sqlcmdEnPoly_.Prepare();

            // Add Vertex
            sqlcmdPolyVertex_ = conDB.SqlConnection.CreateCommand();

            if (conDB.Transaction != null)
            {
                sqlcmdPolyVertex_.Transaction = conDB.Transaction;
            }
            sqlcmdPolyVertex_.CommandText =
                "INSERT INTO BgiPolylineVertex " +
                "(EntityID, VOrder, N, E, Z, Bulge) " +
                "VALUES " +
                "(@EntityID, @VOrder, @N, @E, @Z, @Bulge)";

            sqlcmdPolyVertex_.Parameters.Clear();
            sqlcmdPolyVertex_.Parameters.Add(new SqlCeParameter("@EntityID", System.Data.SqlDbType.Int));
            sqlcmdPolyVertex_.Parameters.Add(new SqlCeParameter("@VOrder"  , System.Data.SqlDbType.Int));
            sqlcmdPolyVertex_.Parameters.Add(new SqlCeParameter("@N"       , System.Data.SqlDbType.Float));
            sqlcmdPolyVertex_.Parameters.Add(new SqlCeParameter("@E"       , System.Data.SqlDbType.Float));
            sqlcmdPolyVertex_.Parameters.Add(new SqlCeParameter("@Z"       , System.Data.SqlDbType.Float));
            sqlcmdPolyVertex_.Parameters["@Z"].IsNullable = true;
            sqlcmdPolyVertex_.Parameters.Add(new SqlCeParameter("@Bulge", System.Data.SqlDbType.Float));

            sqlcmdPolyVertex_.Prepare();
        }

        /// <summary>
        /// Each field is null-checked, so this can run from WriteToDB's finally even if
        /// CreateSqlCommand threw part way through. It disposes only the commands that were created
        /// and resets each field to null.
        /// </summary>
        private void DisposeSqlCommand()
        {
            if (sqlcmdLayer_ != null)
            {
                sqlcmdLayer_.Dispose();
                sqlcmdLayer_ = null;
            }

            if (sqlcmdEnBase_ != null)
            {
                sqlcmdEnBase_.Dispose();
                sqlcmdEnBase_ = null;
            }

            if (sqlcmdEnPoint_ != null)
            {
                sqlcmdEnPoint_.Dispose();
                sqlcmdEnPoint_ = null;
            }

            if (sqlcmdEnPoint_ != null)
            {
                sqlcmdEnPoint_.Dispose();
                sqlcmdEnPoint_ = null;
            }

            if (sqlcmdEnCircle_ != null)
            {
                sqlcmdEnCircle_.Dispose();
                sqlcmdEnCircle_ = null;
            }

            if (sqlcmdEnLine_ != null)
            {
                sqlcmdEnLine_.Dispose();
                sqlcmdEnLine_ = null;
            }

            if (sqlcmdEnText_ != null)
            {
                sqlcmdEnText_.Dispose();
                sqlcmdEnText_ = null;
            }

            if (sqlcmdEnPoly_ != null)
            {
                sqlcmdEnPoly_.Dispose();
                sqlcmdEnPoly_ = null;
            }

            if (sqlcmdPolyVertex_ != null)
            {
                sqlcmdPolyVertex_.Dispose();
                sqlcmdPolyVertex_ = null;
            }
        }

        /// <summary>
        /// Uses its own short-lived command, disposed by the using block, to insert a visible
        /// BgiManager row titled bgiName. The new identity is read afterwards on the same
        /// connection. That ID becomes the BgiID for every layer and entity row.
        /// </summary>
        private int RegisterBgi(DBConnection conDB, string bgiName)
        {
            using (SqlCeCommand cmd = conDB.SqlConnection.CreateCommand())
            {
                if (conDB.Transaction != null)
                {
                    cmd.Transaction = conDB.Transaction;
                }

                cmd.CommandText =
                    "INSERT INTO BgiManager (Title, Visible) " +
                    "VALUES (@Title, @Visible)";

                cmd.Parameters.Clear();

                cmd.Parameters.Add(new SqlCeParameter("@Title",   System.Data.SqlDbType.NVarChar, 255));
                cmd.Parameters.Add(new SqlCeParameter("@Visible", System.Data.SqlDbType.Bit));

                cmd.Prepare();

                cmd.Parameters["@Title"  ].Value = bgiName;
                cmd.Parameters["@Visible"].Value = true;

                cmd.ExecuteNonQuery();
            }

            return DBEngine.GetLastIndentity(conDB);
        }

        /// <summary>
        /// Inserts every layer in dxfInfo_ and stores each generated ID back on its DxfLayer.
        /// RegisterEnBase later reads layer.ID, so layers must be written before entities. Progress
        /// starts at RatioOfRead and advances once per layer.
        /// </summary>
        private int RegisterLayers(DBConnection conDB, int bgiID, ImportProgressDelegate progressCallback, int totalRecords)
        {
            int progress     = RatioOfRead;
            int written      = 0;

            string layerNamePrefix = BgiControl.GetBgiLayerName(bgiID);

            foreach (var pair in dxfInfo_.TablesSection.Layers)
            {
                sqlcmdLayer_.Parameters["@BgiID"    ].Value = bgiID;
                // The stored name is the prefix returned for this bgiID followed by the DXF layer
                // name. Example: layer WALL is stored as that prefix followed by "WALL".
                sqlcmdLayer_.Parameters["@LayerName"].Value = layerNamePrefix + pair.Value.Name; 
                sqlcmdLayer_.Parameters["@ColorCode"].Value = DxfToCadColorCode(pair.Value.ColorCode);
                sqlcmdLayer_.Parameters["@LineStyle"].Value = DxfToCadLineStyle(pair.Value.LineStyle);
                sqlcmdLayer_.Parameters["@Visible"  ].Value = pair.Value.Visible;

                sqlcmdLayer_.ExecuteNonQuery();

                // 自動生成されたIDを取得し、レイヤー情報に格納
                pair.Value.ID = DBEngine.GetLastIndentity(conDB);

                written++;
                UpdateProgress(progressCallback, written, totalRecords, ref progress);
            }
            return progress;
        }

        /// <summary>
        /// Writes the common BgiEntity row first to obtain the entity ID, then the type-specific
        /// row that references it. Any type outside this switch, such as LWPOLYLINE, makes
        /// DxfToCadEntityType throw NotSupportedException inside RegisterEnBase, and WriteToDB then
        /// rolls back the whole import.
        /// </summary>
        private void RegisterEntity(DBConnection conDB, int bgiID, DxfEntityBase en, int drawingOrder)
        {
            int entityID = RegisterEnBase(conDB, bgiID, en, drawingOrder);

            switch (en.Type)
            {
                case DxfEntityType.POINT:
                    {
                        RegisterEnPoint(conDB, entityID, (DxfEntityPoint)en);
                    }
                    break;
                case DxfEntityType.CIRCLE:
                    {
                        RegisterEnCircle(conDB, entityID, (DxfEntityCircle)en);
                    }
                    break;
                case DxfEntityType.ARC:
                    {
                        RegisterEnArc(conDB, entityID, (DxfEntityArc)en);
                    }
                    break;
                case DxfEntityType.LINE:
                    {
                        RegisterEnLine(conDB, entityID, (DxfEntityLine)en);
                    }
                    break;
                case DxfEntityType.TEXT:
                    {
                        RegisterEnText(conDB, entityID, (DxfEntityText)en);
                    }
                    break;
                case DxfEntityType.POLYLINE:
                    {
                        RegisterEnPolyline(conDB, entityID, (DxfEntityPolyline)en);
                    }
                    break;
            }
        }

        /// <summary>
        /// A BYBLOCK style still present here, on a top-level entity or one left unresolved, is
        /// replaced on the entity object with SOLID line style and DEFAULT colour. The layer is
        /// found by the entity's name, and its ID must already have been set by RegisterLayers.
        /// </summary>
        private int RegisterEnBase(DBConnection conDB, int bgiID, DxfEntityBase en, int drawingOrder)
        {
            if (en.LineStyle  == DxfLineStyle.BYBLOCK)
            {
                en.LineStyle  = DxfLineStyle.SOLID;
            }

            if (en.ColorCode == DxfColorCode.BYBLOCK)
            {
                en.ColorCode = DxfColorCode.DEFAULT;
            }

            DxfLayer layer = dxfInfo_.TablesSection.Layers[en.LayerName];

            sqlcmdEnBase_.Parameters["@LayerID"]   .Value = layer.ID;
            sqlcmdEnBase_.Parameters["@BgiID"]     .Value = bgiID;
            sqlcmdEnBase_.Parameters["@EOrder"]    .Value = drawingOrder;
            sqlcmdEnBase_.Parameters["@EntityType"].Value = DxfToCadEntityType(en.Type);
            sqlcmdEnBase_.Parameters["@ColorCode"] .Value = DxfToCadColorCode(en.ColorCode);
            sqlcmdEnBase_.Parameters["@LineStyle"] .Value = DxfToCadLineStyle(en.LineStyle);
            sqlcmdEnBase_.Parameters["@SourceType"].Value = DxfToSrcEntityType(en.SourceType);

            sqlcmdEnBase_.ExecuteNonQuery();

            // The identity returned here is the foreign key that the type-specific row uses.
            return DBEngine.GetLastIndentity(conDB);
        }

        /// <summary>
        /// Like every other coordinate writer here, this one maps DXF Y to N and DXF X to E. Z is
        /// written when present and DBNull otherwise.
        /// </summary>
        private void RegisterEnPoint(DBConnection conDB, int entityID, DxfEntityPoint en)
        {
            sqlcmdEnPoint_.Parameters["@EntityID"].Value = entityID;
            sqlcmdEnPoint_.Parameters["@N"       ].Value = en.P.Y;
            sqlcmdEnPoint_.Parameters["@E"       ].Value = en.P.X;

            if (en.P.HasZ == true)
            {
                sqlcmdEnPoint_.Parameters["@Z"   ].Value = en.P.Z;
            }
            else
            {
                sqlcmdEnPoint_.Parameters["@Z"   ].Value = System.DBNull.Value;
            }

            sqlcmdEnPoint_.ExecuteNonQuery();
        }

        /// <summary>
        /// Uses the same N/E/Z mapping as points and adds the radius unchanged.
        /// </summary>
        private void RegisterEnCircle(DBConnection conDB, int entityID, DxfEntityCircle en)
        {
            sqlcmdEnCircle_.Parameters["@EntityID"].Value = entityID;
            sqlcmdEnCircle_.Parameters["@CenterN" ].Value = en.Center.Y;
            sqlcmdEnCircle_.Parameters["@CenterE" ].Value = en.Center.X;

            if (en.Center.HasZ == true)
            {
                sqlcmdEnCircle_.Parameters["@CenterZ"].Value = en.Center.Z;
            }
            else
            {
                sqlcmdEnCircle_.Parameters["@CenterZ"].Value = System.DBNull.Value;
            }
            sqlcmdEnCircle_.Parameters["@Radius"  ].Value = en.Radius;

            sqlcmdEnCircle_.ExecuteNonQuery();
        }

        /// <summary>
        /// Stores an arc as a row in the line table. Its endpoints are computed on the circle at
        /// the start and end angles, which are passed to Math.Cos and Math.Sin as radians. Its
        /// bulge comes from the normalized sweep. Both Z values take the centre's Z. The bulge sign
        /// is negated, as in RegisterPolyVartex.
        /// </summary>
        private void RegisterEnArc(DBConnection conDB, int entityID, DxfEntityArc en)
        {
            Value3D p1 = Value3D.Empty;
            p1.X = (en.Center.X + Math.Cos(en.StartAngle) * en.Radius);
            p1.Y = (en.Center.Y + Math.Sin(en.StartAngle) * en.Radius);

            Value3D p2 = Value3D.Empty;
            p2.X = (en.Center.X + Math.Cos(en.EndAngle  ) * en.Radius);
            p2.Y = (en.Center.Y + Math.Sin(en.EndAngle  ) * en.Radius);

            // Example: centre (0,0), radius 1, start 0 and end π/2 give p1 = (1,0) and p2 = (0,1).
            // The sweep is π/2, so the bulge is -tan(π/8) ≈ -0.414.
            double bulge = -Math.Tan(Angle.Normalization(en.EndAngle - en.StartAngle) / 4);

            sqlcmdEnLine_.Parameters["@EntityID"].Value = entityID;
            sqlcmdEnLine_.Parameters["@N1"       ].Value = p1.Y;
            sqlcmdEnLine_.Parameters["@E1"       ].Value = p1.X;
            sqlcmdEnLine_.Parameters["@N2"       ].Value = p2.Y;
            sqlcmdEnLine_.Parameters["@E2"       ].Value = p2.X;

            if (en.Center.HasZ == true)
            {
                sqlcmdEnLine_.Parameters["@Z1"   ].Value = en.Center.Z;
                sqlcmdEnLine_.Parameters["@Z2"   ].Value = en.Center.Z;
            }
            else
            {
                sqlcmdEnLine_.Parameters["@Z1"   ].Value = System.DBNull.Value;
                sqlcmdEnLine_.Parameters["@Z2"   ].Value = System.DBNull.Value;
            }

            sqlcmdEnLine_.Parameters["@Bulge"    ].Value = bulge;

            sqlcmdEnLine_.ExecuteNonQuery();

        }

        private void RegisterEnLine(DBConnection conDB, int entityID, DxfEntityLine en)
        {
            sqlcmdEnLine_.Parameters["@EntityID"].Value = entityID;
            sqlcmdEnLine_.Parameters["@N1"       ].Value = en.P1.Y;
            sqlcmdEnLine_.Parameters["@E1"       ].Value = en.P1.X;

            if (en.P1.HasZ == true)
            {
                sqlcmdEnLine_.Parameters["@Z1"].Value = en.P1.Z;
            }
            else
            {
                sqlcmdEnLine_.Parameters["@Z1"].Value = System.DBNull.Value;
            }

            sqlcmdEnLine_.Parameters["@N2"       ].Value = en.P2.Y;
            sqlcmdEnLine_.Parameters["@E2"       ].Value = en.P2.X;

            if (en.P2.HasZ == true)
            {
                sqlcmdEnLine_.Parameters["@Z2"   ].Value = en.P2.Z;
            }
            else
            {
                sqlcmdEnLine_.Parameters["@Z2"   ].Value = System.DBNull.Value;
            }

            // A straight segment is stored with zero bulge.
            sqlcmdEnLine_.Parameters["@Bulge"    ].Value = 0.0F;

            sqlcmdEnLine_.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes position, height, rotation and text, plus one combined anchor derived from
        /// vertical and horizontal alignment.
        /// </summary>
        private void RegisterEnText(DBConnection conDB, int entityID, DxfEntityText en)
        {
            sqlcmdEnText_.Parameters["@EntityID"].Value = entityID;
            sqlcmdEnText_.Parameters["@N"       ].Value = en.BasePoint.Y;
            sqlcmdEnText_.Parameters["@E"       ].Value = en.BasePoint.X;

            if (en.BasePoint.HasZ == true)
            {
                sqlcmdEnText_.Parameters["@Z"].Value = en.BasePoint.Z;
            }
            else
            {
                sqlcmdEnText_.Parameters["@Z"].Value = System.DBNull.Value;
            }

            sqlcmdEnText_.Parameters["@Height"  ].Value = en.Height;

            CadTextEntity.AnchorPosition anchor;
            // Any vertical alignment other than Top, Middle or Baseline is treated as Bottom. Any
            // horizontal alignment other than Center or Right is treated as Left. Example: Middle
            // with Right gives MiddleRight.
            switch (en.VAlign)
            {
                case DxfTextVAlign.Top:      anchor = (en.HAlign == DxfTextHAlign.Center) ? CadTextEntity.AnchorPosition.TopCenter    :
                                                      (en.HAlign == DxfTextHAlign.Right)  ? CadTextEntity.AnchorPosition.TopRight      :
                                                                                            CadTextEntity.AnchorPosition.TopLeft        ; break;
                case DxfTextVAlign.Middle:   anchor = (en.HAlign == DxfTextHAlign.Center) ? CadTextEntity.AnchorPosition.MiddleCenter :
                                                      (en.HAlign == DxfTextHAlign.Right)  ? CadTextEntity.AnchorPosition.MiddleRight   :
                                                                                            CadTextEntity.AnchorPosition.MiddleLeft     ; break;
                case DxfTextVAlign.Baseline: anchor = (en.HAlign == DxfTextHAlign.Center) ? CadTextEntity.AnchorPosition.BaselineCenter:
                                                      (en.HAlign == DxfTextHAlign.Right)  ? CadTextEntity.AnchorPosition.BaselineRight  :
                                                                                            CadTextEntity.AnchorPosition.BaselineLeft   ; break;
                case DxfTextVAlign.Bottom:
                default:                     anchor = (en.HAlign == DxfTextHAlign.Center) ? CadTextEntity.AnchorPosition.BottomCenter :
                                                      (en.HAlign == DxfTextHAlign.Right)  ? CadTextEntity.AnchorPosition.BottomRight   :
                                                                                            CadTextEntity.AnchorPosition.BottomLeft     ; break;
            }
            sqlcmdEnText_.Parameters["@Anchor"  ].Value = (int)anchor;
            sqlcmdEnText_.Parameters["@Rotation"].Value = en.RotationAngle;
            sqlcmdEnText_.Parameters["@Text"    ].Value = en.Text;

            sqlcmdEnText_.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes the polyline header with Closed set from the Closed flag bit. Then it writes each
        /// vertex in list order with VOrder 0, 1, 2, and so on, all sharing the entity ID. An empty
        /// vertex list produces only the header row.
        /// </summary>
        private void RegisterEnPolyline(DBConnection conDB, int entityID, DxfEntityPolyline en)
        {
            sqlcmdEnPoly_.Parameters["@EntityID"].Value = entityID;
            sqlcmdEnPoly_.Parameters["@Closed"  ].Value = ((en.Flags & DxfPolylineFlags.Closed) != 0);

            sqlcmdEnPoly_.ExecuteNonQuery();

            int vOrder = 0;
            foreach (var v in en.Vertices)
            {
                RegisterPolyVartex(conDB, entityID, v, vOrder);

                vOrder++;
            }
        }

        /// <summary>
        /// The bulge is stored with its sign flipped, matching RegisterEnArc. Example: a DXF bulge
        /// of 1, a half-circle segment, is stored as -1.
        /// </summary>
        private void RegisterPolyVartex(DBConnection conDB, int entityID, DxfVertex v, int order)
        {
            sqlcmdPolyVertex_.Parameters["@EntityID"].Value = entityID;
            sqlcmdPolyVertex_.Parameters["@VOrder"  ].Value = order;
            sqlcmdPolyVertex_.Parameters["@N"       ].Value = v.P.Y;
            sqlcmdPolyVertex_.Parameters["@E"       ].Value = v.P.X;

            if (v.P.HasZ == true)
            {
                sqlcmdPolyVertex_.Parameters["@Z"].Value = v.P.Z;
            }
            else
            {
                sqlcmdPolyVertex_.Parameters["@Z"].Value = System.DBNull.Value;
            }

            sqlcmdPolyVertex_.Parameters["@Bulge"].Value = -v.Bulge;

            sqlcmdPolyVertex_.ExecuteNonQuery();
        }

        /// <summary>
        /// BYLAYER is checked first and always maps to 0. Values from 0 to 255 pass through
        /// unchanged, and anything else becomes 7. Example: 300 becomes 7.
        /// </summary>
        private int DxfToCadColorCode(DxfColorCode dxfColor)
        {
            int colorCode = 7;

            if(dxfColor == DxfColorCode.BYLAYER)
            {
                colorCode = 0;
            }
            else if (((int)dxfColor >= 0) &&
                     ((int)dxfColor <= 255))
            {
                colorCode = (int)dxfColor;
            }

            return colorCode;
        }

        /// <summary>
        /// BYLAYER maps to 0. Values from 1 to 9 pass through unchanged, and anything else becomes
        /// 1. Example: 12 becomes 1.
        /// </summary>
        private int DxfToCadLineStyle(DxfLineStyle dxfStyle)
        {
            int lineStyle = 1;

            if(dxfStyle == DxfLineStyle.BYLAYER)
            {
                lineStyle = 0;
            }
            else if (((int)dxfStyle >= 1) &&
                     ((int)dxfStyle <= 9))
            {
                lineStyle = (int)dxfStyle;
            }

            return lineStyle;
        }

        /// <summary>
        /// ARC and LINE share code 1 because RegisterEnArc writes arcs into the line table. Every
        /// type without a case throws NotSupportedException.
        /// </summary>
        private int DxfToCadEntityType(DxfEntityType dxfType)
        {
            int entityType = -1;

            switch(dxfType)
            {
                case DxfEntityType.POINT:
                    {
                        entityType = 0;
                    }
                    break;

                case DxfEntityType.CIRCLE:
                    {
                        entityType = 4;
                    }
                    break;

                case DxfEntityType.ARC:
                    {
                        entityType = 1;
                    }
                    break;

                case DxfEntityType.LINE:
                    {
                        entityType = 1;
                    }
                    break;

                case DxfEntityType.TEXT:
                    {
                        entityType = 6;
                    }
                    break;

                case DxfEntityType.POLYLINE:
                    {
                        entityType = 2;
                    }
                    break;

                default:
                    {
                        throw new NotSupportedException();
                    }
            }

            return entityType;
        }

        /// <summary>
        /// Keeps the original DXF type in SourceType, so an arc stays distinguishable from a line
        /// even though both share EntityType 1. Unlisted types throw NotSupportedException.
        /// </summary>
        private int DxfToSrcEntityType(DxfEntityType dxfType)
        {
            int entityType = -1;

            switch (dxfType)
            {
                case DxfEntityType.ARC:
                    entityType = (int)SrcEntityType.ARC;
                    break;
                case DxfEntityType.CIRCLE:
                    entityType = (int)SrcEntityType.CIRCLE;
                    break;
                case DxfEntityType.LINE:
                    entityType = (int)SrcEntityType.LINE;
                    break;
                case DxfEntityType.POINT:
                    entityType = (int)SrcEntityType.POINT;
                    break;
                case DxfEntityType.POLYLINE:
                    entityType = (int)SrcEntityType.POLYLINE;
                    break;
                case DxfEntityType.TEXT:
                    entityType = (int)SrcEntityType.TEXT;
                    break;
                case DxfEntityType.LWPOLYLINE:
                    entityType = (int)SrcEntityType.LWPOLYLINE;
                    break;
                case DxfEntityType.SPLINE:
                    entityType = (int)SrcEntityType.SPLINE;
                    break;
                default:
                    {
                        throw new NotSupportedException();
                    }
            }
            return entityType;
        }

        /// <summary>
        /// Scales written/totalRecords onto the range RatioOfRead to 100 and truncates to an
        /// integer. The callback fires only when that integer changes, and the new value is passed
        /// back through progress for the caller to keep. totalRecords is at least 1 after
        /// ReadFromDXF because layer 0 always exists. Example: 9 of 9 rows gives 100.
        /// </summary>
        private static void UpdateProgress(ImportProgressDelegate progressCallback, int written, int totalRecords, ref int progress)
        {
            int newProgress = (int)(written / (double)totalRecords * (100 - DxfImporter.RatioOfRead)) + RatioOfRead;

            if (newProgress != progress)
            {
                progress = newProgress;

                if (progressCallback != null)
                {
                    progressCallback(progress);
                }
            }
        }

        /// <summary>
        /// Returns a new list of transformed entities for one insert. The list is empty when the
        /// block is unknown or already being expanded, which stops self-referencing blocks from
        /// recursing forever. The block stays on blocksInProgress_ only while its members are
        /// copied, because that copying recurses into nested inserts.
        /// </summary>
        private List<DxfEntityBase> ExpandEntities(DxfEntityInsert ie)
        {
            List<DxfEntityBase> list = new List<DxfEntityBase>();

            if (dxfInfo_.BlocksSection.Blocks.ContainsKey(ie.BlockName) == false)
            {
                return list;
            }

            DxfBlock block = dxfInfo_.BlocksSection.Blocks[ie.BlockName];

            if (blocksInProgress_.Contains(block) == true)
            {
                return list;
            }

            blocksInProgress_.Add(block);
            try
            {
                CopyEntities(ie, list, block);
            }
            finally
            {
                blocksInProgress_.Remove(block);
            }
            // Runs after the nested expansions have returned. Entities from an inner insert,
            // already placed by that insert, are placed again by this outer one, so the transforms
            // compose from the inside out.
            TransformEntities(ie, list, block);

            return list;
        }

        /// <summary>
        /// For each member of one of the six drawable types, or an INSERT, creates a new entity
        /// through its type's constructor and applies the insert's inheritance to it. Nested
        /// inserts are then expanded recursively, and their results are appended in place. Members
        /// of any other type are not copied, so they never appear in the output.
        /// </summary>
        private void CopyEntities(DxfEntityInsert ie, List<DxfEntityBase> list, DxfBlock block)
        {
            foreach (var en in block.Entities)
            {
                if (en.Type == DxfEntityType.INSERT)
                {
                    DxfEntityInsert ie2 = new DxfEntityInsert((DxfEntityInsert)en);
                    ResolveDependency(ie, ie2);

                    list.AddRange(ExpandEntities(ie2));
                }
                else if(en.Type == DxfEntityType.POINT)
                {
                    DxfEntityPoint ep = new DxfEntityPoint((DxfEntityPoint)en);
                    ResolveDependency(ie, ep);

                    list.Add(ep);
                }
                else if(en.Type == DxfEntityType.LINE)
                {
                    DxfEntityLine el = new DxfEntityLine((DxfEntityLine)en);
                    ResolveDependency(ie, el);

                    list.Add(el);
                }
                else if(en.Type == DxfEntityType.POLYLINE)
                {
                    DxfEntityPolyline ep = new DxfEntityPolyline((DxfEntityPolyline)en);
                    ResolveDependency(ie, ep);

                    list.Add(ep);
                }
                else if(en.Type == DxfEntityType.CIRCLE)
                {
                    DxfEntityCircle ec = new DxfEntityCircle((DxfEntityCircle)en);
                    ResolveDependency(ie, ec);

                    list.Add(ec);
                }
                else if (en.Type == DxfEntityType.ARC)
                {
                    DxfEntityArc ea = new DxfEntityArc((DxfEntityArc)en);
                    ResolveDependency(ie, ea);

                    list.Add(ea);
                }
                else if (en.Type == DxfEntityType.TEXT)
                {
                    DxfEntityText et = new DxfEntityText((DxfEntityText)en);
                    ResolveDependency(ie, et);

                    list.Add(et);
                }
            }
        }

        /// <summary>
        /// A member on layer "0" moves to the insert's layer. A BYBLOCK line style or colour is
        /// replaced with the style or colour of the layer named by ie.LayerName. Example: a layer-0
        /// member with BYBLOCK colour, inside an insert on layer ROAD, ends up on ROAD with ROAD's
        /// colour.
        /// </summary>
        private void ResolveDependency(DxfEntityInsert ie, DxfEntityBase entity)
        {
            if (entity.LayerName == "0")
            {
                entity.LayerName = ie.LayerName;
            }

            if ((entity.LineStyle == DxfLineStyle.BYBLOCK) ||
                (entity.ColorCode == DxfColorCode.BYBLOCK))
            {
                DxfLayer layer = dxfInfo_.TablesSection.Layers[ie.LayerName];

                if (entity.LineStyle == DxfLineStyle.BYBLOCK)
                {
                    entity.LineStyle = layer.LineStyle;
                }

                if (entity.ColorCode == DxfColorCode.BYBLOCK)
                {
                    entity.ColorCode = layer.ColorCode;
                }
            }
        }

        /// <summary>
        /// Each coordinate has the block's base point subtracted, is multiplied by the insert's
        /// scale factor, is rotated by the insert's angle, and then has the insertion point added.
        /// Scaling and rotation therefore happen about the block's base point. Angles, radii,
        /// bulges and text height are adjusted separately below.
        /// </summary>
        private static void TransformEntities(DxfEntityInsert ie, List<DxfEntityBase> list, DxfBlock block)
        {
            foreach (var en in list)
            {
                if (en.Type == DxfEntityType.POINT)
                {
                    DxfEntityPoint ep = (DxfEntityPoint)en;
                    ep.P = ((ep.P - block.BasePoint) * ie.ScaleFactor).Rotate(ie.RotationAngle) + ie.InsertionPoint;
                }
                else if (en.Type == DxfEntityType.LINE)
                {
                    DxfEntityLine el = (DxfEntityLine)en;
                    el.P1 = ((el.P1 - block.BasePoint) * ie.ScaleFactor).Rotate(ie.RotationAngle) + ie.InsertionPoint;
                    el.P2 = ((el.P2 - block.BasePoint) * ie.ScaleFactor).Rotate(ie.RotationAngle) + ie.InsertionPoint;
                }
                else if (en.Type == DxfEntityType.POLYLINE)
                {
                    DxfEntityPolyline ep = (DxfEntityPolyline)en;

                    // When X and Y scales differ, every bulge is zeroed, so curved segments become
                    // straight chords between the transformed vertices.
                    bool resetBulgeMask = (ie.ScaleFactor.X != ie.ScaleFactor.Y);

                    foreach (var v in ep.Vertices)
                    {
                        v.P = ((v.P - block.BasePoint) * ie.ScaleFactor).Rotate(ie.RotationAngle) + ie.InsertionPoint;

                        if (resetBulgeMask == true)
                        {
                            v.Bulge = 0.0;
                        }
                    }
                }
                else if (en.Type == DxfEntityType.CIRCLE)
                {
                    DxfEntityCircle ec = (DxfEntityCircle)en;
                    ec.Center = ((ec.Center - block.BasePoint) * ie.ScaleFactor).Rotate(ie.RotationAngle) + ie.InsertionPoint;
                    // Only one radius can be stored, so a circle under non-uniform scale keeps the
                    // smaller absolute factor. Example: radius 3 with scale (2,0.5) is stored as 1.5.
                    ec.Radius = ec.Radius * Math.Min(Math.Abs(ie.ScaleFactor.X), Math.Abs(ie.ScaleFactor.Y));
                }
                else if (en.Type == DxfEntityType.ARC)
                {
                    DxfEntityArc ea = (DxfEntityArc)en;
                    ea.Center     = ((ea.Center - block.BasePoint) * ie.ScaleFactor).Rotate(ie.RotationAngle) + ie.InsertionPoint;
                    // Angles are shifted only by the insert's rotation. The scale factors,
                    // including their signs, do not change them.
                    ea.StartAngle = Angle.Normalization(ie.RotationAngle + ea.StartAngle);
                    ea.EndAngle   = Angle.Normalization(ie.RotationAngle + ea.EndAngle  );
                    ea.Radius     = ea.Radius * Math.Min(Math.Abs(ie.ScaleFactor.X), Math.Abs(ie.ScaleFactor.Y));
                }
                else if (en.Type == DxfEntityType.TEXT)
                {
                    DxfEntityText et = (DxfEntityText)en;
                    et.BasePoint = ((et.BasePoint - block.BasePoint) * ie.ScaleFactor).Rotate(ie.RotationAngle) + ie.InsertionPoint;
                    et.RotationAngle = Angle.Normalization(ie.RotationAngle + et.RotationAngle);

                    // With uniform scale, the height scales by the Y factor. Otherwise it scales
                    // by the length of (Sx·cos α, Sy·sin α), where α is the insert rotation plus
                    // π/2. Example: rotation 0 and scale (2,3) give α = π/2, x = 0, y = 3, so the
                    // height triples. With rotation π/2 it doubles.
                    if (ie.ScaleFactor.X == ie.ScaleFactor.Y)
                    {
                        et.Height = et.Height * ie.ScaleFactor.Y;
                    }
                    else
                    {
                        double alpha = ie.RotationAngle + Math.PI / 2;

                        double x = ie.ScaleFactor.X * Math.Cos(alpha);
                        double y = ie.ScaleFactor.Y * Math.Sin(alpha);

                        et.Height = et.Height * Math.Sqrt(x * x + y * y);
                    }
                }
            }
        }
        #endregion
    }
}
