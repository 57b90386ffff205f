/*
 * Shows a page manager holding three pages, and a lone page, as modal dialogs, then checks which
 * page is visible, how many times each page loads, and the DialogResult each way of closing gives.
 * Each test runs its actions from the Shown event, inside ShowDialog. A 10 s timer ends a dialog
 * that hangs by setting Abort.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The UI framework: page manager and closing results.
	/// The forms are shown for real (Xvfb); each test drives them from the form's Shown event.
	/// </summary>
	[Collection("WinForms")]
	public class UIFrameworkTests
	{
		/// <summary>
		/// Loads counts OnPageLoad calls.
		/// </summary>
		private class Page : BaseFormNextPrev
		{
			public int Loads;

			protected override void OnPageLoad()
			{
				base.OnPageLoad();
				Loads++;
			}
		}

		private class Manager : BaseFormPageManage
		{
			public readonly Page[] Pages = { new Page(), new Page(), new Page() };

			public Manager()
			{
				foreach (Page page in Pages)
				{
					Add(page);
				}
				MoveToTheStartPage(0);
			}

			public int Shown_Page
			{
				// Gives -1 when no page is visible.
				get { return Array.FindIndex(Pages, p => p.Visible); }
			}
		}

		// Shows the form modally, runs the action once it is up, and gives its result.
		private static DialogResult ShowAndRun(Form form, Action action)
		{
			// The timer starts only once the form is shown, and setting DialogResult closes the
			// modal form.
			System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 10000 };
			guard.Tick += (s, e) => { guard.Stop(); form.DialogResult = DialogResult.Abort; };
			form.Shown += (s, e) => { guard.Start(); action(); };
			DialogResult result = form.ShowDialog();
			guard.Dispose();
			return result;
		}

		[Fact]
		public void PageManagerWalksItsPagesForwardAndBackAndEndsWithTheLastPagesResult()
		{
			using (Manager pm = new Manager())
			{
				List<int> walk = new List<int>();
				DialogResult result = ShowAndRun(pm, () =>
				{
					walk.Add(pm.Shown_Page);
					pm.Pages[0].CloseOK();
					walk.Add(pm.Shown_Page);
					pm.Pages[1].Close();
					walk.Add(pm.Shown_Page);
					pm.Pages[0].CloseOK();
					pm.Pages[1].CloseOK();
					walk.Add(pm.Shown_Page);
					Assert.False(pm.Pages[2].ShowFlag);
					Assert.Equal(2, pm.Pages[2].Page);
					pm.Pages[2].CloseOK();
				});

				Assert.Equal(new[] { 0, 1, 0, 2 }, walk);
				Assert.Equal(DialogResult.OK, result);
				// Page 1 loads twice because it is reached forward twice, while page 0 loads once
				// even though it is shown again after going back.
				Assert.Equal(new[] { 1, 2, 1 }, Array.ConvertAll(pm.Pages, p => p.Loads));
			}
		}

		[Fact]
		public void PagesCloseTheManagerAndDialogsCloseThemselvesWithTheRightResult()
		{
			using (Manager pm = new Manager())
			{
				// Close on the first page cancels the manager, CloseAll(true) ends it with OK, and
				// CloseAll(false) from page 1 ends it with Cancel.
				Assert.Equal(DialogResult.Cancel, ShowAndRun(pm, () => pm.Pages[0].Close()));
			}
			using (Manager pm = new Manager())
			{
				Assert.Equal(DialogResult.OK, ShowAndRun(pm, () => pm.Pages[0].CloseAll(true)));
			}
			using (Manager pm = new Manager())
			{
				Assert.Equal(DialogResult.Cancel, ShowAndRun(pm, () => { pm.Pages[0].CloseOK(); pm.Pages[1].CloseAll(false); }));
			}
			using (Page dialog = new Page())
			{
				Assert.Equal(DialogResult.OK, ShowAndRun(dialog, () => dialog.CloseOK()));
				// A page shown alone has ShowFlag set, unlike page 2 inside the manager.
				Assert.True(dialog.ShowFlag);
				Assert.Equal(1, dialog.Loads);
			}
		}
	}
}
