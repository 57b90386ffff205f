/*
 * Shows a list of data-exchange errors, one row per ErrorInfo, giving its point name, line number
 * and cause. The list constructor builds the three columns, fills the rows and then calls
 * SetSmallForm. Any exception raised there is shown by ExceptionMessage instead of escaping the
 * constructor. The OK button only closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	internal sealed partial class ErrorInfoForm : BaseSmallForm
	{
		public ErrorInfoForm()
		{
			InitializeComponent();
		}

		public ErrorInfoForm(List<ObveDex.Mobile.DataExchange.Context.ErrorInfo> infoList)
		{
			try
			{
				InitializeComponent();
				InitList();
				AddList(infoList);
				this.SetSmallForm(this);
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}
		
		/// <summary>
		/// Columns must be added in this order to match the text and the two sub-items that each
		/// row adds.
		/// </summary>
		private void InitList()
		{
			listView.AddColumns(Properties.Resources.PointName, 80);
			listView.AddColumns(Properties.Resources.LineNumber, 40);
			listView.AddColumns(Properties.Resources.Cause, 170);
		}
		
		private void AddList(List<ObveDex.Mobile.DataExchange.Context.ErrorInfo> infoList)
		{
			this.listView.Items.Clear();
			foreach(ObveDex.Mobile.DataExchange.Context.ErrorInfo info in infoList)
			{
				string cause = "";
				// An ID not listed here leaves the cause empty.
				switch(info.id)
				{
					case ObveDex.Mobile.DataExchange.DataExchangeException.DeExceptionID.OverRange: cause = Properties.Resources.Err_OverRange; break;
					case ObveDex.Mobile.DataExchange.DataExchangeException.DeExceptionID.PointNameByteOver: cause = Properties.Resources.Err_PtNameLength_Over; break;
					case ObveDex.Mobile.DataExchange.DataExchangeException.DeExceptionID.CodeByteOver: cause = Properties.Resources.Err_CodeLength_Over; break;
					case ObveDex.Mobile.DataExchange.DataExchangeException.DeExceptionID.InvalidCharacter: cause = Properties.Resources.Err_PointName; break;
				}
				System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem();
				// An empty point name is shown as the Unknown label.
				li.Text = info.PointName == "" ? Properties.Resources.Unknown : info.PointName;
				li.SubItems.Add(info.LineNumber.ToString());
				li.SubItems.Add(cause);
				this.listView.Items.Add(li);
			}
		}

	// --------------------------------------------------
	// Event - Form
	// --------------------------------------------------
	#region form event

	private void Event_ButtonOK_Click( object sender, EventArgs e )
	{
		try
		{
			Close();
		}
		catch ( Exception ex )
		{
			ExceptionMessage.Show( ex );
		}
	}

	#endregion

	#region Event Method

	/// <summary>
	/// Wired to the OK button by the designer.
	/// </summary>
	private void buttonOK_Click(object sender, EventArgs e)
	{
		Event_ButtonOK_Click(sender, e);
	}

	#endregion
	}
}
