/*
 * Collects column, primary-key and foreign-key definitions as SqlCreate entries in a list and
 * turns them into a CREATE TABLE statement. The static Add* methods append entries, creating the
 * list when it is null, and SetDefaultValue changes the entry added last. GetCreateTable writes
 * each non-constraint entry as a column definition in list order, then a table-level PRIMARY KEY
 * clause for keys without autoincrement, then each FOREIGN KEY constraint. Types are written as
 * integer, real, text or numeric, and AddColumn produces the matching ALTER TABLE text for one
 * column.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// Each instance is one definition entry: either a column with a name, type and flags, or a
    /// table constraint holding its ready-made text.
    /// </summary>
    public class SqlCreate
    {
        /// <summary>
        /// SQLのカラムを作成します。
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="name">カラム名</param>
        /// <param name="type">データタイプ</param>
        /// <returns>【成功】true/【失敗】false</returns>
        public static bool AddPrimaryKey(ref List<SqlCreate> list, string name, SqlTool.DBItemType type)
        {
            // Defaults to autoincrement, so the key is written inline as PRIMARY KEY AUTOINCREMENT
            // and not in the table-level clause.
            return AddPrimaryKey(ref list, name, type, true);
        }

        /// <summary>
        /// SQLのカラムを作成します。
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="name">カラム名</param>
		/// <param name="type">データタイプ</param>
		/// <param name="IDENTITY">連番</param>
		/// <returns>【成功】true/【失敗】false</returns>
		public static bool AddPrimaryKey(ref List<SqlCreate> list, string name, SqlTool.DBItemType type, bool IDENTITY)
		{
			// Unlike the other Add* methods, this one does not check the name.
			if (list == null)
			{
				list = new List<SqlCreate>();
			}

			SqlCreate item = new SqlCreate();
			item.DBItemType = type;
			item.IsPrimaryKey = true;
			item.Name = name;
			// With IDENTITY true the column carries PRIMARY KEY AUTOINCREMENT inline; with false,
			// GetCreateTable lists it in the table-level PRIMARY KEY (...) clause.
			item.IsAutoIncrement = IDENTITY;
            // Key columns are written with NOT NULL.
            item.IsNull = false;

			list.Add(item);

			return true;
		}


		/// <summary>
		/// SQLのカラムを作成します。
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="name">カラム名</param>
		/// <param name="type">データタイプ</param>
		/// <returns>【成功】true/【失敗】false</returns>
		public static bool AddItem(ref List<SqlCreate> list, string name, SqlTool.DBItemType type)
		{
			// Columns added this way are NOT NULL and not UNIQUE.
			return AddItem(ref list, name, type, false, false);
		}

		/// <summary>
		/// SQLのカラムを作成します。
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="name">カラム名</param>
		/// <param name="type">データタイプ</param>
		/// <param name="isNull">NULL可能の場合はTrue</param>
		/// <returns>【成功】true/【失敗】false</returns>
		public static bool AddItem(ref List<SqlCreate> list, string name, SqlTool.DBItemType type, bool isNull)
		{
			return AddItem(ref list, name, type, isNull, false);
		}

		/// <summary>
		/// SQLのカラムを作成します。
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="name">カラム名</param>
		/// <param name="type">データタイプ</param>
		/// <param name="isNull">NULL可能の場合はTrue</param>
		/// <param name="isUnique">Unique設定</param>
		/// <returns>【成功】true/【失敗】false</returns>
		public static bool AddItem(ref List<SqlCreate> list, string name, SqlTool.DBItemType type, bool isNull, bool isUnique)
		{
			// Strings get a size of 255, but ToStringFormStringSize writes no size, so the column
			// is plain text.
			if (type == SqlTool.DBItemType.String)
			{
				return AddString(ref list, name, type, 255, isNull, isUnique);
			}
			else
			{
				return AddData(ref list, name, type, isNull, isUnique);
			}
		}

		/// <summary>
		/// SQLのカラムを作成します。
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="name">カラム名</param>
		/// <param name="type">データタイプ</param>
		/// <param name="size">文字長</param>
		/// <param name="isNull">NULL可能の場合はTrue</param>
		/// <param name="isUnique">Unique設定</param>
		/// <returns>【成功】true/【失敗】false</returns>
		private static bool AddString(ref List<SqlCreate> list, string name, SqlTool.DBItemType type, int size, bool isNull, bool isUnique)
		{
			// A null or empty name adds nothing and returns false; the list is created only after
			// this check, so it can stay null.
			if (!string.IsNullOrEmpty(name))
			{
				if (list == null)
				{
					list = new List<SqlCreate>();
				}

				SqlCreate item = new SqlCreate();
				item.DBItemType = type;
				item.Name = name;
				item.IsNull = isNull;
				item.StringSize = size;
				item.IsUnique = isUnique;

				list.Add(item);

				return true;
			}

			return false;
		}

		/// <summary>
		/// SQLのカラムを作成します。
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="name">カラム名</param>
		/// <param name="type">データタイプ</param>
		/// <param name="isNull">NULL可能の場合はTrue</param>
		/// <param name="isUnique">Unique設定</param>
		/// <returns>【成功】true/【失敗】false</returns>
		private static bool AddData(ref List<SqlCreate> list, string name, SqlTool.DBItemType type, bool isNull, bool isUnique)
		{
			if (!string.IsNullOrEmpty(name))
			{
				if (list == null)
				{
					list = new List<SqlCreate>();
				}

				SqlCreate item = new SqlCreate();
				item.DBItemType = type;
				item.Name = name;
				item.IsNull = isNull;
				item.IsUnique = isUnique;

				list.Add(item);

				return true;
			}

			return false;
		}


		/// <summary>
		/// SQLのカラムを作成します。
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="name">カラム名</param>
		/// <param name="type">データタイプ</param>
        /// <param name="size">文字長</param>
		/// <returns>【成功】true/【失敗】false</returns>
		public static bool AddItem(ref List<SqlCreate> list, string name, SqlTool.DBItemType type, int size)
		{
			// The size-taking overloads accept only String; any other type adds nothing and
			// returns false.
			if (type == SqlTool.DBItemType.String)
			{
				return AddString(ref list, name, type, size, false, false);
			}

			return false;
		}

		/// <summary>
		/// SQLのカラムを作成します。
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="name">カラム名</param>
		/// <param name="type">データタイプ</param>
		/// <param name="size">文字長</param>
		/// <param name="isNull">NULL可能の場合はTrue</param>
		/// <returns>【成功】true/【失敗】false</returns>
		public static bool AddItem(ref List<SqlCreate> list, string name, SqlTool.DBItemType type, int size, bool isNull)
		{
			if (type == SqlTool.DBItemType.String)
			{
				return AddString(ref list, name, type, size, isNull, false);
			}

			return false;
		}

		/// <summary>
		/// SQLのカラムを追加する際に使用します。
		/// </summary>
		/// <param name="tableName">テーブル名</param>
        /// <param name="columnName">カラム名</param>
		/// <param name="type">データタイプ</param>
		/// <returns>文字列</returns>
		public static string AddColumn(string tableName, string columnName, SqlTool.DBItemType type)
		{
			// ToStringFromDBItemType supplies its own leading space: table T, column C and Int
			// give ALTER TABLE T ADD COLUMN C integer. No NOT NULL, DEFAULT or UNIQUE is written.
			return string.Format("ALTER TABLE {0} ADD COLUMN {1}{2}", tableName, columnName, ToStringFromDBItemType(type));
		}

		/// <summary>
		/// SQLのカラムを作成します。
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="foreignKeyName">自身を参照している変数名</param>
		/// <param name="referencesName">外部から参照されているテーブル名</param>
		/// <param name="foreignKeyName2">外部から参照されているテーブルの独自変数名</param>
		/// <param name="option">オプション設定</param>
		/// <returns>【成功】true/【失敗】false</returns>
		public static bool AddConstraint(ref List<SqlCreate> list, string foreignKeyName, string referencesName, string foreignKeyName2, string option)
		{
			// Only the local column and the referenced table are checked; foreignKeyName2 may be
			// empty, and a non-empty option is appended as given after one space.
			if ((!string.IsNullOrEmpty(foreignKeyName)) && (!string.IsNullOrEmpty(referencesName)))
			{
				if (list == null)
				{
					list = new List<SqlCreate>();
				}

				// foreignKeyName A, referencesName B and foreignKeyName2 C give FOREIGN KEY (A)
				// REFERENCES B (C).
				string constraint = string.Format("FOREIGN KEY ({0}) REFERENCES {1} ({2})",
															foreignKeyName, referencesName, foreignKeyName2);

				if (!string.IsNullOrEmpty(option))
				{
					constraint += " " + option;
				}

				SqlCreate item = new SqlCreate();
				// Constraint entries have no name or type; GetCreateCommandMain skips them and
				// GetForeignKeyCommandMain writes their text.
				item.Constraint = constraint;
				item.IsConstraint = true;

				list.Add(item);

				return true;
			}

			return false;
		}

		/// <summary>
		/// SQLのカラムを作成します。
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="foreignKeyName">自身を参照している変数名</param>
		/// <param name="referencesName">外部から参照されているテーブル名</param>
		/// <param name="foreignKeyName2">外部から参照されているテーブルの独自変数名</param>
		/// <returns>【成功】true/【失敗】false</returns>
		public static bool AddConstraint(ref List<SqlCreate> list, string foreignKeyName, string referencesName, string foreignKeyName2)
		{
			return AddConstraint(ref list, foreignKeyName, referencesName, foreignKeyName2, string.Empty);
		}

		/// <summary>
		/// SQLのカラムを作成します。
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="foreignKeyName">自身を参照している変数名</param>
		/// <param name="referencesName">外部から参照されているテーブル名</param>
		/// <returns>【成功】true/【失敗】false</returns>
		public static bool AddConstraint(ref List<SqlCreate> list, string foreignKeyName, string referencesName)
		{
			// Uses the same column name on the referenced table.
			return AddConstraint(ref list, foreignKeyName, referencesName, foreignKeyName, string.Empty);
		}


        /// <summary>
        /// Returns an empty string for an empty table name or a null list. Example: an
        /// autoincrement key ID of type Int plus AddItem Name of type String gives CREATE TABLE T
        /// (ID integer NOT NULL PRIMARY KEY AUTOINCREMENT, Name text NOT NULL).
        /// </summary>
        public static string GetCreateTable(string tableName, List<SqlCreate> list)
		{
            List<SqlCreate> listPrimarykey = null;
            List<SqlCreate> listForeignKey = null;

            // The entries are split into key and constraint lists first, so those clauses can be
            // appended after all the columns.
            GetPrimaryForeignList(list, ref listPrimarykey, ref listForeignKey);

            string createCommand = GetCreateCommandMain(tableName, list);

			if (!string.IsNullOrEmpty(createCommand))
			{
				createCommand += GetPrimaryKeyCommandMain(listPrimarykey);
				createCommand += GetForeignKeyCommandMain(listForeignKey);
				// Closes the parenthesis opened by GetCreateCommandMain, after the key and
				// foreign-key clauses.
				createCommand += ")";

				return createCommand;
			}

			return string.Empty;
		}

        private static bool GetPrimaryForeignList(List<SqlCreate> list, ref List<SqlCreate> listPrimaryKey, ref List<SqlCreate> listForeignKey)
        {
            if(list != null)
            {
                foreach (var item in list)
                {
                    // Autoincrement keys are left out because they already carry PRIMARY KEY
                    // inline.
                    if (item.IsPrimaryKey && (!item.IsAutoIncrement))
                    {
                        if (listPrimaryKey == null)
                        {
                            listPrimaryKey = new List<SqlCreate>();
                        }

                        listPrimaryKey.Add(item);
                    }
                }

                foreach (var item in list)
                {
                    if (item.IsConstraint)
                    {
                        if (listForeignKey == null)
                        {
                            listForeignKey = new List<SqlCreate>();
                        }

                        listForeignKey.Add(item);
                    }
                }

                return true;
            }

            return false;
        }


        private static string GetCreateCommandMain(string tableName, List<SqlCreate> list)
		{
			if ((!string.IsNullOrEmpty(tableName)) && (list != null))
			{
				string CreateCommand = string.Format("CREATE TABLE {0} (", tableName);

				// flg records that a column has already been written, so commas go only between
				// columns and never before the first.
				bool flg = false;

				foreach (var item in list)
				{
					//外部参照をした場合は
					if (item.IsConstraint)
					{//スキップ。
						continue;
					}

					if (flg)
					{
						CreateCommand += ", ";
					}
					else
					{
						flg = true;
					}

					string data = GetCreateCommand(item);
					CreateCommand += data;
				}

				return CreateCommand;
			}

			return string.Empty;
		}

		/// <summary>
		/// SQLのカラムを作成します。
		/// </summary>
		/// <param name="item">項目</param>
		/// <returns>文字列</returns>
		private static string GetCreateCommand(SqlCreate item)
		{
			// The pieces are always joined in this order: name, type, size (always empty),
			// DEFAULT, NOT NULL, inline key, UNIQUE, and each piece brings its own leading space.
			// A nullable Int column Age with default 0 gives "Age integer DEFAULT 0".
			string command = string.Format("{0}{1}{2}{3}{4}{5}{6}",
																			item.Name,
																			ToStringFromDBItemType(item.DBItemType),
																			ToStringFormStringSize(item.DBItemType, item.StringSize),
																			ToStringFromDefaultValue(item.DefaultValue),
																			GetNotNull(item.IsNull),
																			ToStringPrimaryAndAutoincrement(item),
																		    GetUnique(item.IsUnique));

			return command;
		}

		/// <summary>
		/// 先頭に半角スペースを付けます。
		/// </summary>
		/// <param name="input">対象の文字列</param>
		/// <returns>変換した文字列</returns>
		private static string AddSpace(string input)
		{
			// Empty input stays empty, so a missing piece adds no stray space.
			if (!string.IsNullOrEmpty(input))
			{
				return string.Format(" {0}" , input);
			}

			return string.Empty;
		}


		/// <summary>
		/// データタイプを先頭に半角スペースを付けた文字列に変換します。
		/// </summary>
		/// <param name="input">データタイプ</param>
		/// <returns>変換した文字列</returns>
		private static string ToStringFromDBItemType(SqlTool.DBItemType input)
		{
			switch (input)
			{
				// Bit and DateTime both map to numeric; any type value not listed gives no type
				// name at all.
				case SqlTool.DBItemType.Bit:
					return AddSpace("numeric");

				case SqlTool.DBItemType.DateTime:
					return AddSpace("numeric");

				case SqlTool.DBItemType.Double:
					return AddSpace("real");

				case SqlTool.DBItemType.Int:
					return AddSpace("integer");

				case SqlTool.DBItemType.String:
					return AddSpace("text");

				default:
					return string.Empty;
			}
		}


		/// <summary>
		/// 主キー設定と自動インクリメントのSQL文を作成します。
		/// </summary>
		/// <param name="item">項目</param>
		/// <returns>文字列</returns>
		private static string ToStringPrimaryAndAutoincrement(SqlCreate item)
		{
			// Both flags are required; a primary key without autoincrement gets nothing here and
			// goes into the table-level clause instead.
			if ((item != null) && (item.IsPrimaryKey) && (item.IsAutoIncrement))
			{
				return AddSpace("PRIMARY KEY AUTOINCREMENT");
			}

			return string.Empty;
		}

		/// <summary>
		/// 文字長の指定は出力しません。
		/// </summary>
		/// <param name="input">データタイプ</param>
		/// <param name="size">文字長</param>
		/// <returns>string.Empty</returns>
		private static string ToStringFormStringSize(SqlTool.DBItemType input, int size)
		{
			return string.Empty;
		}

		/// <summary>
		/// DEFAULTを追加する際に使用します。
		/// </summary>
		/// <param name="defaultValue">デフォルト値</param>
		/// <returns>【成功】文字列/【失敗】string.Empty</returns>
		private static string ToStringFromDefaultValue(int defaultValue)
		{
			// int.MinValue is the "no default" marker from the DefaultValue initializer, so a
			// default of exactly int.MinValue cannot be written.
			if (defaultValue != int.MinValue)
			{
				return AddSpace(string.Format("DEFAULT {0}", defaultValue.ToString()));
			}

			return string.Empty;
		}

		/// <summary>
		/// NOT NULL制約の有無を追加する際に使用します。
		/// </summary>
		/// <param name="isNull">NULL可能の場合はTrue</param>
		/// <returns>【成功】文字列/【失敗】string.Empty</returns>
		private static string GetNotNull(bool isNull)
		{
			if (isNull)
			{
				return string.Empty;
			}

			return AddSpace("NOT NULL");
		}

		/// <summary>
		/// UNIQUE制約の有無を追加する際に使用します。
		/// </summary>
		/// <param name="isUnique">UNIQUEの有無</param>
		/// <returns>【成功】文字列/【失敗】string.Empty</returns>
		private static string GetUnique(bool isUnique)
		{
			if (!isUnique)
			{
				return string.Empty;
			}

			return AddSpace("UNIQUE");
		}


		/// <summary>
		/// 主キー制約のSQL文を作成します。
		/// </summary>
		/// <param name="listPrimaryKey">主キーのカラムのリスト</param>
		/// <returns>【成功】文字列/【失敗】string.Empty</returns>
		private static string GetPrimaryKeyCommandMain(List<SqlCreate> listPrimaryKey)
		{
            if (listPrimaryKey != null)
			{
				// Keys A and B give ", PRIMARY KEY (A, B)"; the leading comma follows the last
				// column definition.
				string addCommand = ", PRIMARY KEY (";

				bool flg = false;

                foreach (var item in listPrimaryKey)
				{
					if (flg)
					{
						addCommand += ", ";
					}
					else
					{
						flg = true;
					}

					addCommand += item.Name;
				}

				addCommand += ")";

				return addCommand;
			}

			return string.Empty;
		}

        private static string GetForeignKeyCommandMain(List<SqlCreate> listForeignKey)
        {
            if(listForeignKey != null)
            {
                string addCommand = string.Empty;

                foreach (var item in listForeignKey)
                {
                    if (item.IsConstraint)
                    {
                        // Each constraint gets its own leading comma and comes after the columns
                        // and the PRIMARY KEY clause.
                        addCommand += ", " + item.Constraint;
                    }
                }

                return addCommand;
            }

            return string.Empty;
        }


		/// <summary>
		/// デフォルト値を設定します。
		/// </summary>
		/// <param name="list">SQLのカラム作成用リスト</param>
		/// <param name="value">値</param>
		/// <returns>【成功】true/【失敗】false</returns>
		public static bool SetDefaultValue(ref List<SqlCreate> list, int value)
		{
			// Changes only the entry added last, so it must be called right after the Add* call
			// for that column. If that entry is a constraint, the value is stored but never
			// written, because constraint entries are skipped when columns are built.
			if (list != null)
			{
				int index = list.Count - 1;

				if ((0 <= index) && (index < list.Count))
				{
					list[index].DefaultValue = value;
					return true;
				}
			}

			return false;
		}

		private string Name { get; set; }

		private SqlTool.DBItemType DBItemType { get; set; }

		/// <summary>
		/// Set only by AddPrimaryKey; without IsPrimaryKey it has no effect on the output.
		/// </summary>
		private bool IsAutoIncrement { get; set; } = false;

		private bool IsNull { get; set; } = false;
		
		internal bool IsPrimaryKey { get; set; }

		private bool IsUnique { get; set; } = false;

		/// <summary>
		/// Stored by the string overloads but not used in any output.
		/// </summary>
		private int StringSize { get; set; }

		private int DefaultValue { get; set; } = int.MinValue;

		private bool IsConstraint { get; set; } = false;

		/// <summary>
		/// Full FOREIGN KEY text built by AddConstraint, including any option.
		/// </summary>
		private string Constraint { get; set; }
	}
}
