/*
 * Stores named settings as rows of the DefinitionList table, one row per Term string, with the
 * value held in whichever of StrData, IntData or FloatData matches its kind. Static helpers move
 * values between lists of BaseJobInfoItem descriptors and lists of TblJobInfo rows. UpdateData
 * turns descriptors into new rows through UpdateItem. ReadData fills rows by running a
 * caller-prepared query once per term, and SetupProperty then copies row values back onto the
 * descriptors by matching Term to TermString. The DB-facing statics create a throwaway instance
 * and pass this table's SQL to BaseTables, while the overrides describe this table's parameters,
 * bound values and row reading.
 */
using Microsoft.SqlServer.Server;
using ObveDex.Mobile.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Job Info DataBase
    /// </summary>
    internal class TblJobInfo : BaseTables
    {
        #region constructor

        /// <summary>
        /// Uses Term as the key column. All three value fields start null, so a row built by
        /// UpdateItem or ReadDataMain carries only the field that matches its term's type.
        /// </summary>
        public TblJobInfo()
            :
            base(TABLE_NAME, "Term")
        {
            term = String.Empty;
            strData = null;
            intData = null;
            floatData = null;
        }

        #endregion

        #region auto properties

        public string Term
        {
            get
            {
                return this.term;
            }
            set
            {
                // The value is compared before it is assigned, so writing the value already held
                // leaves Modified unchanged.
                if (this.term != value)
                {
                    this.term = value;

                    // 修正されたフラグを立てる
                    this.Modified = true;
                }
            }
        }
        private string term;

        public string StrData
        {
            get
            {
                return this.strData;
            }
            set
            {
                if (this.strData != value)
                {
                    this.strData = value;

                    // 修正されたフラグを立てる
                    this.Modified = true;
                }
            }
        }
        private string strData;

        public int? IntData
        {
            get
            {
                return this.intData;
            }
            set
            {
                // This is a lifted nullable comparison: null against 5 counts as a change, while
                // null against null does not.
                if (this.intData != value)
                {
                    this.intData = value;

                    // 修正されたフラグを立てる
                    this.Modified = true;
                }
            }

        }
        private int? intData;


        public double? FloatData
        {
            get
            {
                return this.floatData;
            }
            set
            {
                // Doubles are compared exactly, so 0.1 + 0.2 against a stored 0.3 is a change and
                // raises Modified.
                if (this.floatData != value)
                {
                    this.floatData = value;

                    // 修正されたフラグを立てる
                    this.Modified = true;
                }
            }
        }
        private double? floatData;

        #endregion

        #region construction methods

        /// <summary>
        /// 全てのデータに該当するアイテムの値を取得する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static T GetValue<T, T1>(int type, List<T1> list)
            where T1 : BaseJobInfoItem
        {
            // Matches on the numeric TermData, not on TermString. With duplicate TermData values,
            // List.Find returns the first item in list order.
            var item = list.Find(input => input.TermData == type);

            if (item != null)
            {
                // T's type code picks the source property. For example, GetValue<int, X>(3, list)
                // returns the DataInt of the first item with TermData 3, passed through
                // Util.Convert. A nullable T such as int? reports TypeCode.Object and falls to
                // default.
                switch (Type.GetTypeCode(typeof(T)))
                {
                    case TypeCode.Int32:
                        return Util.Convert<int, T>(item.DataInt);
                    case TypeCode.Double:
                        return Util.Convert<double, T>(item.DataDouble);
                    case TypeCode.String:
                        return Util.Convert<string, T>(item.DataString);
                    default:
                        break;
                }
            }
            // This is reached both when no item matches and when T is unsupported, so a result of
            // 0 or null cannot tell those cases apart from a stored zero.
            return default(T);
        }

        public static bool SetValue<T, T1>(int text, T value, ref List<T1> list)
            where T1 : BaseJobInfoItem
        {
            // The parameter text is an int and is matched against TermData, the same lookup that
            // GetValue uses.
            var item = list.Find(input => input.TermData == text);

            if (item != null)
            {
                switch (Type.GetTypeCode(typeof(T)))
                {
                    case TypeCode.Int32:
                        item.DataInt = Util.Convert<T, int>(value);
                        break;
                    case TypeCode.Double:
                        item.DataDouble = Util.Convert<T, double>(value);
                        break;
                    case TypeCode.String:
                        item.DataString = Util.Convert<T, string>(value);
                        break;
                    default:
                        break;
                }
                // Returns true whenever a matching item exists, even when T's type code is
                // unsupported and no property was written.
                return true;
            }
            return false;
        }


        /// <summary>
        /// Each descriptor becomes a newly appended row via UpdateItem. Rows already in list are
        /// neither looked up nor replaced, and a null list is created by UpdateItem on the first
        /// call.
        /// </summary>
        public static bool UpdateData<T>(List<T> listInput, ref List<TblJobInfo> list) where T : BaseJobInfoItem
        {
            if (listInput != null)
            {
                // Descriptors are handled in type groups, Int then Float then String. Output rows
                // follow that grouping rather than the input order; for example, [String A, Int B]
                // yields rows B then A.
                var tempList = listInput.FindAll(input => input.Data_Type == BaseJobInfoItem.DataType.Int);
                if (tempList != null)
                {
                    foreach (var item in tempList)
                    {
                        // DataInt is a non-nullable int, so a descriptor holding 0 produces a row
                        // with IntData 0, not null.
                        UpdateItem(ref list, item.TermString, item.DataInt);
                    }
                }
                tempList = listInput.FindAll(input => input.Data_Type == BaseJobInfoItem.DataType.Float);
                if (tempList != null)
                {
                    foreach (var item in tempList)
                    {
                        UpdateItem(ref list, item.TermString, item.DataDouble);
                    }
                }
                tempList = listInput.FindAll(input => input.Data_Type == BaseJobInfoItem.DataType.String);
                if (tempList != null)
                {
                    foreach (var item in tempList)
                    {
                        // A string descriptor whose DataString is null adds no row, because
                        // UpdateItem skips null strings.
                        UpdateItem(ref list, item.TermString, item.DataString);
                    }
                }

                return true;
            }
            // Returns false only for a null listInput, and list is left as it was in that case.
            return false;
        }


        public static bool ReadData<T>(DbCommand sqlCommand, List<T> listInput, ref List<TblJobInfo> list) where T : BaseJobInfoItem
        {
            if ((sqlCommand != null) && (listInput != null))
            {
                var tempList = listInput.FindAll(input => input.Data_Type == BaseJobInfoItem.DataType.Int);
                if (tempList != null)
                {
                    foreach (var item in tempList)
                    {
                        // Each call is one database round trip. For example, two int descriptors
                        // and one string descriptor execute the command three times and append
                        // three rows.
                        ReadData<int>(sqlCommand, item.TermString, ref list);
                    }
                }
                tempList = listInput.FindAll(input => input.Data_Type == BaseJobInfoItem.DataType.Float);
                if (tempList != null)
                {
                    foreach (var item in tempList)
                    {
                        ReadData<double>(sqlCommand, item.TermString, ref list);
                    }
                }
                tempList = listInput.FindAll(input => input.Data_Type == BaseJobInfoItem.DataType.String);
                if (tempList != null)
                {
                    foreach (var item in tempList)
                    {
                        ReadData<string>(sqlCommand, item.TermString, ref list);
                    }
                }

                return true;
            }

            return false;
        }


        /// <summary>
        /// Appends a row for the term whether or not the query found a match. With no match, the
        /// row holds only Term, with all data fields null. A null list is created here and reaches
        /// the caller through ref.
        /// </summary>
        private static bool ReadData<T>(DbCommand sqlCommand, string term, ref List<TblJobInfo> list)
        {
            if ((sqlCommand != null) && (!String.IsNullOrEmpty(term)))
            {
                TblJobInfo item = new TblJobInfo();
                ReadDataMain<T>(sqlCommand, term, ref item);

                // Term is assigned after the read, and because it differs from the initial empty
                // string the setter raises Modified on the new row.
                item.Term = term;

                if (list == null)
                {
                    list = new List<TblJobInfo>();
                }
                list.Add(item);

                return true;
            }
            return false;
        }


        /// <summary>
        /// TermIDを指定して、対応するDataを取得する
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <param name="term"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private static bool ReadDataMain<T>(DbCommand sqlCommand, string term, ref TblJobInfo item)
        {
            string tableInfo = String.Empty;

            // Reuses the caller's command by overwriting its @Term value, so the command must
            // already contain a parameter with that name.
            sqlCommand.Parameters["@Term"].Value = term;
            using (DbDataReader reader = SQLCommandTool.ExecuteReader(sqlCommand))
            {
                // Only the first returned row is used. The using block disposes the reader on both
                // return paths.
                if (reader.Read())
                {
                    // Only the column that matches T is read. For example, T = double reads
                    // FloatData and leaves IntData and StrData null on the row.
                    switch (Type.GetTypeCode(typeof(T)))
                    {
                        case TypeCode.Int32:

                            item.IntData = SqlTool.GetIntNull(reader, tableInfo, "IntData");

                            break;

                        case TypeCode.Double:

                            item.FloatData = SqlTool.GetDoubleNull(reader, tableInfo, "FloatData");

                            break;

                        case TypeCode.String:

                            item.StrData = SqlTool.GetString(reader, tableInfo, "StrData", null);

                            break;

                        default:
                            break;
                    }

                    return true;
                }
                // Returns false when no row matched. ReadData above does not check this result and
                // adds the row anyway.
                return false;
            }
        }


        /// <summary>
        /// Copies row values back onto the descriptors by Term. A descriptor whose term has no row
        /// receives default(T), which is 0, 0.0 or null, instead of keeping its previous value.
        /// </summary>
        public static bool SetupProperty<T>(ref List<T> inputList, List<TblJobInfo> list) where T : BaseJobInfoItem
        {
            if (list != null)
            {
                var tempList = inputList.FindAll(input => input.Data_Type == BaseJobInfoItem.DataType.Int);
                if (tempList != null)
                {
                    foreach (var item in tempList)
                    {
                        item.DataInt = ReadItem<int>(list, item.TermString);
                    }
                }
                tempList = inputList.FindAll(input => input.Data_Type == BaseJobInfoItem.DataType.Float);
                if (tempList != null)
                {
                    foreach (var item in tempList)
                    {
                        item.DataDouble = ReadItem<double>(list, item.TermString);
                    }
                }
                tempList = inputList.FindAll(input => input.Data_Type == BaseJobInfoItem.DataType.String);
                if (tempList != null)
                {
                    foreach (var item in tempList)
                    {
                        item.DataString = ReadItem<string>(list, item.TermString);
                    }
                }

                return true;
            }
            // With a null row list, the method returns false and no descriptor is changed.
            return false;
        }


        /// <summary>
        /// Always builds a new row and appends it. The ref parameter lets a null list be replaced
        /// by a fresh one that the caller sees.
        /// </summary>
        public static void UpdateItem<T>(ref List<TblJobInfo> list, string term, T value)
        {
            if (list == null)
            {
                list = new List<TblJobInfo>();
            }
            // A null or empty term adds nothing, but a null list has already been replaced by an
            // empty one.
            if (!String.IsNullOrEmpty(term))
            {
                TblJobInfo item = new TblJobInfo();
                item.Term = term;

                // Int and double values always add a row, while a null string adds none. Any other
                // type code, such as float (Single) or int? (Object), throws ArgumentException.
                switch (Type.GetTypeCode(typeof(T)))
                {
                    case TypeCode.Int32:

                        item.IntData = Util.Convert<T, int>(value);
                        list.Add(item);

                        break;

                    case TypeCode.Double:

                        item.FloatData = Util.Convert<T, double>(value);
                        list.Add(item);

                        break;

                    case TypeCode.String:

                        if (value != null)
                        {
                            item.StrData = Util.Convert<T, string>(value);
                            list.Add(item);
                        }

                        break;
                    default:
                        throw new ArgumentException();
                }
            }
        }


        /// <summary>
        /// Finds the first row whose Term equals term, using ordinal string equality, and converts
        /// the field for T. For example, ReadItem&lt;int&gt;(rows, "A") returns row A's IntData
        /// after Util.Convert.
        /// </summary>
        private static T ReadItem<T>(List<TblJobInfo> list, string term)
        {
            T value = default(T);

            if ((list != null) && (!String.IsNullOrEmpty(term)))
            {
                TblJobInfo item = list.Find(input => input.Term == term);
                if (item != null)
                {
                    // There is no default branch, so an unsupported T keeps default(T). The same
                    // happens for a missing row, a null list or an empty term.
                    switch (Type.GetTypeCode(typeof(T)))
                    {
                        case TypeCode.Int32:

                            value = Util.Convert<int?, T>(item.IntData);

                            break;

                        case TypeCode.Double:

                            value = Util.Convert<double?, T>(item.FloatData);

                            break;

                        case TypeCode.String:

                            value = Util.Convert<string, T>(item.StrData);

                            break;
                    }
                }
            }

            return value;
        }

        #endregion

        #region methodes from DBManager

        /// <summary>
        /// Save the job infomation data list in the table JobInfo in DB
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="list"></param>
        public static bool AddToDB(DBConnection dbConnection, List<TblJobInfo> list)
        {
            TblJobInfo item = new TblJobInfo();
            // Term is written explicitly because it is the key and is supplied by the caller, not
            // generated by the database.
            string sqlCommand = "INSERT INTO DefinitionList (Term, StrData, IntData, FloatData) VALUES (@Term, @StrData, @IntData, @FloatData)";
            return item.AddToDB(dbConnection, list, sqlCommand);
        }

        /// <summary>
        /// Every row of the table, in Term order (null when none)
        /// </summary>
        public static List<TblJobInfo> SearchDB(DBConnection dbConnection)
        {
            TblJobInfo item = new TblJobInfo();
            return item.SearchDB<TblJobInfo>(dbConnection, null, item.GetOrderCommandUp());
        }

        /// <summary>
        /// Copies the rows as they are (Term is the key, so nothing is renumbered)
        /// </summary>
        public static bool CopyToDB(DBConnection dbConnection, List<TblJobInfo> list)
        {
            // Uses the plain INSERT path, with no ID-offset or delete callbacks, unlike
            // TblPointNameControl.CopyToDB.
            return AddToDB(dbConnection, list);
        }

        /// <summary>
        /// Save the job infomation data list in the table JobInfo in DB
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="list"></param>
        public static bool UpdateToDB(DBConnection dbConnection, List<TblJobInfo> list)
        {
            TblJobInfo item = new TblJobInfo();
            // Term appears only in the WHERE clause, so this update never changes a key. A row
            // whose Term is not in the table matches nothing.
            string sqlCommand = "UPDATE DefinitionList SET StrData = @StrData, IntData = @IntData, FloatData = @FloatData WHERE Term = @Term";
            return item.UpdateToDB(dbConnection, sqlCommand, list);
        }


        /// <summary>
        /// Count the records in the table Job Info
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>

        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            TblJobInfo item = new TblJobInfo();
            return item.Count<TblJobInfo>(dbConnection, searchCondition);
        }

        /// <summary>
        /// Delete the record from the table Job Info
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            TblJobInfo item = new TblJobInfo();
            // The caller's condition passes through SqlHelper.ConvertWildCard and is appended
            // after the key column name from KeyNameID, forming the tail of the delete condition.
            searchCondition = String.Format("{0} {1}", item.KeyNameID, SqlHelper.ConvertWildCard(searchCondition));
            return item.DeleteFromDB<TblJobInfo>(dbConnection, searchCondition);
        }


        /// <summary>
        /// Get the list of Primary Keys meets the search condition
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            TblJobInfo item = new TblJobInfo();
            return item.GetPrimarykeyList<TblJobInfo>(dbConnection, searchCondition, desc);
        }


        #endregion

        #region abstract methodes from BaseTables

        /// <summary>
        /// Wraps this row in a one-element list so it goes through the same INSERT as a batch. A
        /// null connection returns false without touching the database.
        /// </summary>
        public bool AddToDB(DBConnection dbConnection)
        {
            if (dbConnection != null)
            {
                List<TblJobInfo> list = new List<TblJobInfo>(1);
                list.Add(this);
                return AddToDB(dbConnection, list);
            }
            return false;
        }

        protected override void OnSetupParameters(DBConnection dbConnection, ref DbCommand sqlCommand, bool isUpdate)
        {
            // The same four parameters serve both INSERT and UPDATE, since both statements use all
            // four, so isUpdate is not consulted. The size of @Term, 32, matches the Term column
            // in GetCreateTable.
            SqlTool.SetParameters(dbConnection, ref sqlCommand, "@Term", SqlTool.DBItemType.String, 32);
            SqlTool.SetParameters(dbConnection, ref sqlCommand, "@StrData", SqlTool.DBItemType.String, true);
            SqlTool.SetParameters(dbConnection, ref sqlCommand, "@IntData", SqlTool.DBItemType.Int, true);
            SqlTool.SetParameters(dbConnection, ref sqlCommand, "@FloatData", SqlTool.DBItemType.Double, true);
        }

        protected override void OnSetupDatas<T>(DBConnection dbConnection, ref DbCommand sqlCommand, bool isUpdate, T input)
        {
            // Values are bound by parameter name from the backing fields of the converted row, not
            // through the properties.
            TblJobInfo item = TConverter<T, TblJobInfo>(input);

            SqlTool.SetObject(sqlCommand, "@Term", item.term);
            SqlTool.SetObject(sqlCommand, "@StrData", item.strData);
            SqlTool.SetObject(sqlCommand, "@IntData", item.intData);
            SqlTool.SetObject(sqlCommand, "@FloatData", item.floatData);
        }

        /// <summary>
        /// Modified is cleared first, and the fields are then written directly rather than through
        /// the setters, so a freshly read row stays unmodified.
        /// </summary>
        internal override void OnReadFromDB(DbDataReader reader)
        {
            // フラグをクリアする
            this.Modified = false;

            this.term = SqlTool.GetString(reader, KeyName, "Term");
            this.strData = SqlTool.GetString(reader, KeyName, "StrData", null);
            this.intData = SqlTool.GetInt(reader, KeyName, "IntData");

            var tempFloat = SqlTool.GetObject(reader, KeyName, "FloatData");
            this.floatData = tempFloat == null ? 0 : Convert.ToDouble(tempFloat);
        }

        protected override void OnSetupLastIndentity<T>(DBConnection dbConnection, T input)
        {
            // --> 不要（主キーが自動的につけられないので）
        }

        #endregion

        #region local value

        /// <summary>
        /// TblRegistry uses the same table name, so both classes read and write the same rows.
        /// </summary>
        const string TABLE_NAME = "DefinitionList";

        #endregion

        internal static string GetCreateTable(DBConnection.DataBaseType type)
        {
            List<SqlCreate> list = new List<SqlCreate>();
            SqlCreate.AddItem(ref list, "Term", SqlTool.DBItemType.String, 32);
            // list[0] is Term only because it was added first. Inserting another AddItem call
            // above it would mark the wrong column as the primary key.
            list[0].IsPrimaryKey = true;
            SqlCreate.AddItem(ref list, "StrData", SqlTool.DBItemType.String, true);
            SqlCreate.AddItem(ref list, "IntData", SqlTool.DBItemType.Int, true);
            SqlCreate.AddItem(ref list, "FloatData", SqlTool.DBItemType.Double, true);

            return SqlCreate.GetCreateTable(TABLE_NAME, list);
        }
    }

    /// <summary>
    /// Describes one setting for the conversion helpers above. TermString names the row, Data_Type
    /// chooses which Data property is copied, and TermData is the numeric key used only by GetValue
    /// and SetValue.
    /// </summary>
    public class BaseJobInfoItem
    {
        public BaseJobInfoItem(string termString, DataType dataType)
        {
            TermString = termString;
            Data_Type = dataType;
        }

        public string TermString { get; set; }
        /// <summary>
        /// The constructor leaves this at 0, so GetValue and SetValue find such items only when
        /// asked for 0.
        /// </summary>
        public int TermData { get; set; }
        public DataType Data_Type { get; set; }
        public int DataInt { get; set; }
        public double DataDouble { get; set; }
        public string DataString { get; set; }

        /// <summary>
        /// UpdateData, ReadData and SetupProperty each handle only these three values. An item
        /// whose Data_Type is cast from any other number is skipped by all three.
        /// </summary>
        public enum DataType
        {
            Int = 0,
            Float = 1,
            String = 2,
        }
    }
}
