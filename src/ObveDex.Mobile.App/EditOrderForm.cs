/*
 * Lets the user edit the column order used for import and export, and converts that order between
 * its stored registry form and display labels. On load the dialog parses the comma-separated Order
 * string into the selected list and puts the unused items, plus one blank placeholder, in the add
 * list. The user moves items between and within the lists, and on OK the selection is checked and
 * Order is rebuilt before the form closes. Order must be set before the form loads, since the load
 * handler reads it. The static Get/Set methods read and write the "Settings\\IO" values, swapping
 * the N and E tokens for X and Y according to the coordinate order and label settings.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions; 

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	internal sealed partial class EditOrderForm : ObveDex.Mobile.UIParts.BaseFormNextPrev
	{
		/// <summary>
		/// Upper bound on selected items: the add handler stops accepting items at this count, and
		/// the load pattern captures at most this many fields.
		/// </summary>
		private const int MAX_ITEM=10;

		/// <summary>
		/// When false, the point-name item cannot be removed from the selection and must be present
		/// for OK to succeed.
		/// </summary>
		private bool m_PointNameDeletable;

		/// <summary>
		/// Holds the display-label order; the caller sets it before load and OK replaces it with
		/// the rebuilt string, while Cancel leaves it as it was.
		/// </summary>
		private string m_order;

		#region 出力オーダー文字列
		public string Order
		{
			get { return m_order ; }
			set
			{
				m_order = value;
			}
		}
		#endregion

		/// <summary>
		/// Placeholder for an empty column; it is written to Order as "-" and read back from "-".
		/// </summary>
		private readonly string m_blank=App.Properties.Resources.EditOrderItemBlank;
		/// <summary>
		/// Every item the user may choose; index 0 is the point-name item that the delete handler
		/// and the format check single out.
		/// </summary>
		private readonly string[] m_itemlist=new string[]{
			Properties.Resources.PointName,
			AppResources.GetLabelFirst(),
			AppResources.GetLabelSecond(),
			AppResources.GetLabelThird(),
			Properties.Resources.FCode,
			Properties.Resources.Note
		};

		/// <summary>
		/// pointNameDeletable decides whether the point name is optional in the selection.
		/// </summary>
		public EditOrderForm(bool pointNameDeletable)
		{
			InitializeComponent();

			m_PointNameDeletable=pointNameDeletable;
		}

		//--------------------------------------------------
		// ユーザーアクセス
		//--------------------------------------------------
		#region ユーザーアクセス

		#region GetIOOrder
		/// <summary>
		/// インポート/エクスポート出力オーダーを取得
		/// </summary>
		/// <returns>オーダー</returns>
		public static string GetIOOrder()
		{
			// Returns the raw stored tokens without label conversion; the default applies when the
			// value is absent.
			return (string)RegistryMgr.GetValue("Settings\\IO","IOOrder","Pt,N,E,Z,Cd");
		}
		#endregion

		#region GetIOOrderGrid
		/// <summary>
		/// インポート/エクスポート出力オーダー（グリッド用）を取得
		/// </summary>
		/// <returns>オーダー</returns>
		public static string GetIOOrderGrid()
		{
			return (string)RegistryMgr.GetValue("Settings\\IO","IOOrderGrid","E,N,Z");
		}
		#endregion

		#region GetIOOrderString
		/// <summary>
		/// インポート/エクスポート出力オーダーを取得
		/// </summary>
		/// <returns>オーダー</returns>
		public static string GetIOOrderString()
		{
			return GetIOOrderString("IOOrder","Pt,N,E,Z,Cd");
		}

		private  static string GetIOOrderString(string regValue,string defaultdata)
		{
			// Order picks the left- or right-handed branch and Label picks the X/Y mapping; Label
			// values other than 0 or 1 leave N and E untouched.
			string order = (string)RegistryMgr.GetValue("Settings\\IO",regValue,defaultdata);
			int definition = (int)RegistryMgr.GetValue("Settings\\Coordinate","Definition",0);
			int ordering = (int)RegistryMgr.GetValue("Settings\\Coordinate","Order",0);
			int labeling = (int)RegistryMgr.GetValue("Settings\\Coordinate","Label",0);

			// Example with the default "Pt,N,E,Z,Cd", Order 0 and Label 0: N becomes X and E
			// becomes Y, giving "Pt,X,Y,Z,Cd", and then Pt and Cd become the point-name and code
			// labels. Order 1 with Label 0 swaps the two letters instead, giving "Pt,Y,X,Z,Cd".
			if(ordering==0)//左座標系
			{
				switch(labeling)
				{
					case 0:     //XY
						order=order.Replace("N","X");
						order=order.Replace("E","Y");
						break;
				
					case 1:		//YX
						order=order.Replace("N","Y");
						order=order.Replace("E","X");
						break;
				}
			}
			else//右座標系
			{
				switch(labeling)
				{
					case 0:     //XY
						order=order.Replace("N","Y");
						order=order.Replace("E","X");
						break;
				
					case 1:		//YX
						order=order.Replace("N","X");
						order=order.Replace("E","Y");
						break;
				}
			}

			//ラベル置き換え
			order = order.Replace("Xote","note");
			// A stored "Note" token has its capital N rewritten by the swap above into "Xote" or
			// "Yote"; these replacements turn it back into "note" before it becomes the note
			// label.
			order = order.Replace("Yote","note");
			return order.Replace("Pt",Properties.Resources.PointName).Replace("Cd",Properties.Resources.FCode).Replace("note", Properties.Resources.Note);
		}
		#endregion

		#region GetIOOrderStringGrid
		/// <summary>
		/// インポート/エクスポート出力オーダーを取得
		/// </summary>
		/// <returns>オーダー</returns>
		public static string GetIOOrderStringGrid()
		{
			return GetIOOrderString("IOOrderGrid","E,N,Z");
		}
		#endregion

		#region SetIOOrder
		/// <summary>
		/// インポート/エクスポート出力オーダーを設定
		/// </summary>
		/// <param name="order">オーダー</param>
		public static void SetIOOrder(string order)
		{
			SetIOOrder("IOOrder",order);
		}

		/// <summary>
		/// Inverse of GetIOOrderString: the labels go back to Pt, Cd and note first, then X and Y
		/// go back to N and E under the same settings, so the stored form does not depend on the
		/// display labels. Example: Order 0 with Label 1 turns "Pt,Y,X,Z,Cd" into "Pt,N,E,Z,Cd".
		/// </summary>
		private static void SetIOOrder(string regValue,string order)
		{
			//保存するのは英語にして保存する　ラベルは必ず日本語だけど
			int definition = (int)RegistryMgr.GetValue("Settings\\Coordinate","Definition",0);
			int ordering = (int)RegistryMgr.GetValue("Settings\\Coordinate","Order",0);
			int labeling = (int)RegistryMgr.GetValue("Settings\\Coordinate","Label",0);

			order = order.Replace(Properties.Resources.PointName,"Pt");
			order = order.Replace(Properties.Resources.FCode,"Cd");
			order = order.Replace(Properties.Resources.Note,"note");

			if(ordering==0)//左座標系
			{
				switch(labeling)
				{
					case 0:     //XY
						order=order.Replace("X","N");
						order=order.Replace("Y","E");
						break;
				
					case 1:		//YX
						order=order.Replace("Y","N");
						order=order.Replace("X","E");
						break;
				}
			}
			else//右座標系
			{
				switch(labeling)
				{
					case 0:     //XY
						order=order.Replace("Y","N");
						order=order.Replace("X","E");
						break;
				
					case 1:		//YX
						order=order.Replace("X","N");
						order=order.Replace("Y","E");
						break;
				}
			}
				
			// Written under regValue, so the same conversion serves both IOOrder and IOOrderGrid.
			RegistryMgr.SetValue("Settings\\IO",regValue,order);
		}
		#endregion

		#region SetIOOrderGrid
		/// <summary>
		/// インポート/エクスポート出力オーダーを設定
		/// </summary>
		/// <param name="order">オーダー</param>
		public static void SetIOOrderGrid(string order)
		{
			SetIOOrder("IOOrderGrid",order);
		}
		#endregion

		#endregion

		//--------------------------------------------------
		// Event - Form
		//--------------------------------------------------
		#region form event
		private void Event_Load( object sender, EventArgs e )
		{
			try
			{
				//-------------------------------------------------
				// 出力オーダーをコンボボックスに入れています
				//-------------------------------------------------
				// m_orderが点名,N,E,標高,コードの形で入ってきます

				Regex reg=new Regex("(?:(?<1>[^,]*),?(?<2>[^,]*),?(?<3>[^,]*),?(?<4>[^,]*),?(?<5>[^,]*),?(?<6>[^,]*),?(?<7>[^,]*),?(?<8>[^,]*),?(?<9>[^,]*),?(?<10>[^,]*))");
				// The pattern captures up to ten comma-separated fields into groups 1 to 10; for
				// "A,-,C", groups 1 to 3 hold A, - and C and the rest are empty.
				Match result=reg.Match(m_order);

				if(result.Success)//点名,N,E,標高,コードの形式で判断
				{
					// Group 0 is the whole match and is skipped, as are empty groups, so an empty
					// field such as the middle of "A,,C" is dropped; "-" becomes the blank
					// placeholder.
					foreach (Group g in result.Groups)
					{
						if(!g.Equals(result.Groups[0]) && g.Value!="")
						{
							if(g.Value!="-")
							{
							   listBoxSelectItems.Items.Add(g.Value);
							}
							else
							{
								listBoxSelectItems.Items.Add(m_blank);//不可視の項目
							}
						}
					}
					
					// One blank always stays in the add list, so a blank column can be added any
					// number of times.
					listBoxAddItems.Items.Add(m_blank);//簡単に戻せるように不可視の項目を入れておく(下の行で使う)

					// Each item not already selected is offered in the add list, so no item
					// appears in both lists; the comparison uses the exact string.
					foreach(string i in m_itemlist)
					{
						bool flg=false;
						foreach(object j in listBoxSelectItems.Items)
						{
							if((string)j==i)
							{
							   flg=true;
							}
						}
						 
						if(flg==false)//調べて削除した列に合致するアイテムがスレッション内に無ければ追加する
						{
							listBoxAddItems.Items.Add(i);
						}
					}
				}
				else//何も記録がない場合はすべて表示してレジストリーに登録しておく
				{
				   for(int i=0;i<MAX_ITEM;i++)
				   {
					  listBoxSelectItems.Items.Add(m_itemlist[i]);
				   }
					listBoxAddItems.Items.Add(m_blank);//簡単に戻せるように不可視の項目を入れておく
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		#region Event_ButtonAdd_Click，Delete_Click，Up_Click, Down_Click
		private void Event_ButtonAdd_Click( object sender, EventArgs e )
		{
			try
			{
				object selectobj=listBoxAddItems.SelectedItem;
				if(selectobj!=null)
				{
					// Additions stop at MAX_ITEM; a real item moves across and leaves the add
					// list, while the blank stays there.
					if(listBoxSelectItems.Items.Count<MAX_ITEM)
					{
						listBoxSelectItems.Items.Add(selectobj);
						if((string)selectobj!=m_blank)
						{
							listBoxAddItems.Items.Remove(selectobj);
						}
					}
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		private void Event_ButtonDelete_Click( object sender, EventArgs e )
		{
			try
			{
				object selectobj=listBoxSelectItems.SelectedItem;
				if(selectobj!=null)
				{
					// The point-name item is protected only when the constructor disallowed its
					// deletion.
					if(!m_PointNameDeletable)
					{
						if((string)selectobj==m_itemlist[0]) return;
					}
					{
						// A removed blank is not put back, since the add list already keeps one.
						if((string)selectobj!=m_blank)
						{
							listBoxAddItems.Items.Add(selectobj);
						}
						// Removes by index rather than by value, so that the selected one of
						// several identical blanks is the one removed.
						listBoxSelectItems.Items.RemoveAt(listBoxSelectItems.SelectedIndex);
					}

				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		private void Event_ButtonUp_Click( object sender, EventArgs e )
		{
			try
			{
				if(listBoxSelectItems.SelectedIndex<0)	return;

				int index=listBoxSelectItems.SelectedIndex;//選択中のインデックス
         
				// Moves the item by removing it and reinserting it one step up, then reselects it
				// so that repeated clicks keep moving the same item; the top item stays where it
				// is.
				if(index>0)//一番上の場合は処理しませんよ
				{
					object obj=listBoxSelectItems.SelectedItem;//選択中のアイテム
					listBoxSelectItems.Items.RemoveAt(index);//セレクトアイテムを削除
					listBoxSelectItems.Items.Insert(index-1,obj);
					listBoxSelectItems.SelectedIndex=index-1;
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		private void Event_ButtonDown_Click( object sender, EventArgs e )
		{
			try
			{
				if(listBoxSelectItems.SelectedIndex<0)	return;

				int index=listBoxSelectItems.SelectedIndex;//選択中のインデックス
         
				// Mirrors the up move; the last item stays where it is.
				if(index<listBoxSelectItems.Items.Count-1)//一番下の場合は処理しませんよ
				{
					object obj=listBoxSelectItems.SelectedItem;//選択中のアイテム
					listBoxSelectItems.Items.RemoveAt(index);//セレクトアイテムを削除
					listBoxSelectItems.Items.Insert(index+1,obj);

					listBoxSelectItems.SelectedIndex=index+1;
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

		#region Event_ButtonOK Click
		private void Event_ButtonOK_Click( object sender, EventArgs e )
		{
			try
			{
				// An invalid selection shows a warning and leaves the dialog open with Order
				// unchanged.
				if(!CheckOederFormat())
				{
					MesBox.Show(App.Properties.Resources.MessageCheckEditOrder, MessageBoxIcon.Warning);
					return;
				}

				string sOrder=null;
				// Empty strings are skipped, blanks are written as "-", and every kept item gets a
				// trailing comma. Example: point name, blank and third label give "<point
				// name>,-,<third label>," before the last comma is stripped.
				foreach(string s in listBoxSelectItems.Items)
				{
					if(s!="")
					{
						if(s==m_blank)
						{
							sOrder+="-";
						}
						else
						{
						   sOrder+=s;
						}
                  
						sOrder+=",";
					}
				}
            
            
				m_order=sOrder.Remove(sOrder.Length-1,1);//最後の","を削除
				CloseOK();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// The selection is valid when it holds either the first and second labels together or the
		/// third label, and, unless the point name is deletable, also the point name. Example: with
		/// the point name not deletable, [point name, third label] passes and [first label, second
		/// label] fails.
		/// </summary>
		private bool CheckOederFormat()
		{
			bool hasPointName = false, hasFirstLabel = false, hasSecondLabel = false, hasThirdLabel = false;
			foreach (object o in listBoxSelectItems.Items)
			{
				if((string)o == m_itemlist[0]) hasPointName = true;
				if((string)o == AppResources.GetLabelFirst()) hasFirstLabel = true;
				if((string)o == AppResources.GetLabelSecond()) hasSecondLabel = true;
				if((string)o == AppResources.GetLabelThird()) hasThirdLabel = true;
			}

			//可出力オーダーの判定
			if(!m_PointNameDeletable && hasPointName && (hasFirstLabel && hasSecondLabel || hasThirdLabel))
			{
				return true;
			}
			else
			{
				if(m_PointNameDeletable && (hasFirstLabel && hasSecondLabel || hasThirdLabel))
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Event_ButtonCancel.Click
		private void Event_ButtonCancel_Click( object sender, EventArgs e )
		{
			try
			{
				// Closes without touching Order.
				Close();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

		#endregion

		//--------------------------------------------------
		// Event Method
		//--------------------------------------------------
		#region Event Method

		private void form_Load( object sender, EventArgs e )
		{
			// The designer wires these handlers to the form and its buttons; each one forwards to
			// its Event_ method.
			Event_Load( sender, e );
		}

		private void button_Add_Click( object sender, EventArgs e )
		{
			Event_ButtonAdd_Click( sender, e );
		}

		private void button_Delete_Click( object sender, EventArgs e )
		{
			Event_ButtonDelete_Click( sender, e );
		}

		private void button_Up_Click( object sender, EventArgs e )
		{
			Event_ButtonUp_Click( sender, e );
		}

		private void button_Down_Click( object sender, EventArgs e )
		{
			Event_ButtonDown_Click( sender, e );
		}

		private void form_ButtonOK_Click( object sender, EventArgs e )
		{
			Event_ButtonOK_Click( sender, e );
		}

		private void form_ButtonCancel_Click( object sender, EventArgs e )
		{
			Event_ButtonCancel_Click( sender, e );
		}

		#endregion

	}
}
