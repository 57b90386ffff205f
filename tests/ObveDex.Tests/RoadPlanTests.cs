using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.AppCmn.RoadManager;
using ObveDex.Mobile.AppCmn.RoadPlan;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DataExchange.Context;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The survey job tab II (J4 centre line, J5 vertical profile, J6 cross-sections) on a job whose
	/// road is imported from a SIMA road file: each entry of MainMenu_Job's design menu with its
	/// form shown (Xvfb) and driven by a timer, and the entry refused on a job without a road.
	/// </summary>
	[Collection("WinForms")]
	public class RoadPlanTests : TestBase
	{
		// A 90 degree right turn at IP1 with a radius of 50 m: length 100 + 25 pi.
		private static readonly double RoadLength = 100.0 + 25.0 * Math.PI;
		private static readonly string Warning = ObveDex.Mobile.App.Properties.Resources.CommonMessageCaption_Warning;
		private readonly DataCenter m_Dc = new DataCenter();

		public RoadPlanTests()
			: base("RoadPlan", key: "RoadPlanTests")
		{
			SetJobFolder(m_Dir);
			JobManager.Clear(m_Dc);
			Assert.True(new JobManagerTool(m_Dc).CreateJob("Plan"));
		}

		public override void Dispose()
		{
			JobManager.Clear(m_Dc);
			base.Dispose();
		}

		[Fact]
		public void J4_DesignCenter_ListsTheElements_AndRecalculatesWithTheRadiusSet()
		{
			ImportRoad();
			string[] types = null;

			DialogResult result = Run(Entry(0), new FormDriver()
				.On<CenterLineForm>(form =>
				{
					types = new string[form.listView_Element.Items.Count];
					for (int i = 0; i < types.Length; i++)
					{
						types[i] = form.listView_Element.Items[i].SubItems[2].Text;
					}
					form.listView_IP.Items[1].Focused = true;
					form.listView_IP.Items[1].Selected = true;
					form.textBox_R.Text = "30";
					Click(form.button_SetR);
				})
				.On<CenterLineForm>(f => Click(f.ButtonOK)));

			Assert.Equal(DialogResult.OK, result);
			Assert.Equal(new[] { "StraightLine", "CurveLine", "StraightLine" }, types);
			// With R 30 the tangent length is 30: 70 + 15 pi + 70.
			Assert.Equal(140.0 + 15.0 * Math.PI, (double)m_Dc.Horizontal.Length, 6);
			Assert.Equal(30.0, (double)DbGmElement.GetGmElementListFromDB(m_Dc.DBConnection, m_Dc.Horizontal.HorizontalID)[1].R1, 6);
			// The element points recalculated replace the old ones: none is left over in the coordinates.
			Assert.Equal(4, m_Dc.CoordinateControlList.ListEM.Count);
			Assert.Empty(m_Dc.CoordinateControlList.ListUDF);
		}

		[Fact]
		public void J5_DesignVertical_DrawsAndStoresTheProfile()
		{
			ImportRoad();
			int drawn = 0;

			DialogResult result = Run(Entry(1), new FormDriver()
				.On<VerticalDesignForm>(f =>
				{
					DataGridView grid = f.dataGridView;
					grid.Rows.Add(null, "0", "10", "0");
					grid.Rows.Add(null, "60", "12", "40");
					grid.Rows.Add(null, RoadLength.ToString(System.Globalization.CultureInfo.InvariantCulture), "11", "0");
					drawn = Entities(f.verticalCadControl).Count;
					Click(f.ButtonOK);
				}));

			Assert.Equal(DialogResult.OK, result);
			Assert.True(drawn > 3);
			// A height that is not a number: a warning, and the profile stored is kept.
			string box = null;
			Run(Entry(1), new FormDriver()
				.On<VerticalDesignForm>(f =>
				{
					MesBox.IsTest = false;
					f.dataGridView.Rows[1].Cells[2].Value = "12m";
					Click(f.ButtonOK);
				})
				.On<Form>(f => { box = f.Text; f.Close(); })
				.On<VerticalDesignForm>(f => f.Close()));
			Assert.Equal(Warning, box);
			// Read back from the job as the next entry reads it: the grade 2/60 before the curve.
			Run(Entry(1), new FormDriver().On<VerticalDesignForm>(f => f.Close()));
			Assert.Equal(3, m_Dc.PVIPntList.Count);
			Assert.Equal(11.0, (double)RoadCalc.CalcCoordinate(m_Dc, 30.0, 0.0).CenterCoord.Z, 6);
		}

		[Fact]
		public void J6_DesignXSection_AddsACrossSection_AndDrawsIt()
		{
			ImportRoad();
			Run(Entry(1), new FormDriver().On<VerticalDesignForm>(f =>
			{
				f.dataGridView.Rows.Add(null, "0", "10", "0");
				f.dataGridView.Rows.Add(null, "100", "12", "0");
				Click(f.ButtonOK);
			}));
			// The road's name as the map's road drawing reads it (with it the sections are drawn).
			RegistryMgr.SetValue(@"Settings\RoadInfo", "RoadName", "R1");
			int listed = 0, drawn = 0;
			List<string> boxes = new List<string>();

			DialogResult result = Run(Entry(2), new FormDriver()
				.On<XSectionDesignForm>(form =>
				{
					form.textBox_Cumulative.Text = "50";
					form.dataGridView_Point.Rows.Add("L1", "-5", "10.5");
					form.dataGridView_Point.Rows.Add("CL", "0", "");
					form.dataGridView_Point.Rows.Add("R1", "5", "10.5");
					Click(form.button_Add);
				})
				.On<XSectionDesignForm>(form =>
				{
					listed = form.listView_XSection.Items.Count;
					// As a click does: the item focused, then selected.
					form.listView_XSection.Items[0].Focused = true;
					form.listView_XSection.Items[0].Selected = true;
				})
				.On<XSectionDesignForm>(form =>
				{
					drawn = Entities(form.xSectionCadControl).Count;
					// Again at 50, then past the road's end: each refused with a warning.
					MesBox.IsTest = false;
					form.textBox_Cumulative.Text = "50";
					form.dataGridView_Point.Rows.Add("CL", "0", "");
					Click(form.button_Add);
				})
				.On<Form>(f => { boxes.Add(f.Text); f.Close(); })
				.On<XSectionDesignForm>(form =>
				{
					form.textBox_Cumulative.Text = "1000";
					Click(form.button_Add);
				})
				.On<Form>(f => { boxes.Add(f.Text); f.Close(); })
				.On<XSectionDesignForm>(form => Click(form.ButtonOK)));

			Assert.Equal(DialogResult.OK, result);
			Assert.Equal(1, listed);
			Assert.True(drawn > 0);
			Assert.Equal(new[] { Warning, Warning }, boxes);
			Assert.Single(m_Dc.XSectType.DbXSectTypeList);
			DbXSection stored = Assert.Single(XSectionControl.GetDbXSectionList(m_Dc));
			Assert.Equal(50.0, (double)stored.CumulativeDist, 6);
			List<DbComposedPnt> points = XSectionControl.GetComposedPointListFromXSectionID(m_Dc, stored.XSectionID, m_Dc.XSectType);
			Assert.Equal(new[] { "L1", "CL", "R1" }, points.ConvertAll(p => p.CPCode));
			// The centre point without a height takes the profile's: 10 + 2 * 50 / 100.
			Assert.Equal(11.0, (double)points[1].H, 6);
		}

		[Fact]
		public void NoRoad_EachDesignEntryShowsTheWarningAndOpensNothing()
		{
			MesBox.IsTest = false;
			List<string> boxes = new List<string>();
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(DialogResult.Cancel, Run(Entry(i), new FormDriver().On<Form>(f => { boxes.Add(f.Text); f.Close(); })));
			}
			Assert.Equal(new[] { Warning }, boxes.ToArray().Distinct());
			Assert.Equal(3, boxes.Count);
		}

		/// <summary>The design menu's entry i, as the ribbon runs it.</summary>
		private Func<DialogResult> Entry(int i)
		{
			return () => new MainMenu_Job().AppMenu[3].ChildMenu[i].Do(new AppInstanceData(m_Dc, new StationSetup()));
		}

		/// <summary>
		/// The SIMA road imported through the data exchange and selected as the road manager selects it.
		/// </summary>
		private void ImportRoad()
		{
			string path = Path.Combine(m_Dir, "road.sim");
			WriteSimaRoad(path);
			m_Dc.Horizontal = ImportSimaRoad(m_Dc, path);
			RoadManager.SetupCoordData(m_Dc);
			Assert.Equal(RoadLength, (double)m_Dc.Horizontal.Length, 6);
		}
	}
}
