/*
 * Groups a cross-section type's database rows with its build-form templates. Both lists start
 * empty and cannot be replaced from outside. Name gives an empty string while no type row is
 * present.
 */
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断の種類
	/// 横断の種類（データベースの XSectType）と、その構成線の型板を保持する。
	/// </summary>
	public class XSectType
	{
		/// <summary>横断の種類</summary>
		public List<DbXSectType> DbXSectTypeList { get; private set; }

		/// <summary>構成線の型板</summary>
		public List<DbBuildFormTemplate> DbTemplateList { get; private set; }

		/// <summary>横断の種類の名称（最初の種類の名称）</summary>
		public string Name
		{
			get { return DbXSectTypeList.Count > 0 ? DbXSectTypeList[0].Name : string.Empty; }
		}

		public XSectType()
		{
			DbXSectTypeList = new List<DbXSectType>();
			DbTemplateList = new List<DbBuildFormTemplate>();
		}
	}
}
