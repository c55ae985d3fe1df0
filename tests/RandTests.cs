/*
 * Tests a Windows Forms random-number form by creating it, setting its minimum and maximum boxes,
 * pressing its Generate and Clear menu items and reading the log list box. Create builds the form
 * and sets the range, and Generate clicks repeatedly and returns the log's items, each formatted
 * as "min-max: value". Two tests use Application.Idle handlers, which run once the message loop is
 * idle, to inspect or dismiss open windows.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RandNum.Tests
{
	// Drives the real form: RandNum.Rand is internal and its fields private, so they are reached by reflection,
	// and the menu is pressed with PerformClick so that the form's own event wiring runs.
	public class RandTests
	{
		/// <summary>
		/// Passing true makes a missing type throw here rather than yield null.
		/// </summary>
		static readonly Type randType = Type.GetType("RandNum.Rand, RandNum", true);

		static T Field<T>(Form form, string name)
		{
			return (T)randType.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		static Form Create(int min, int max)
		{
			// The true argument lets Activator use a non-public constructor.
			Form form = (Form)Activator.CreateInstance(randType, true);
			SetRange(form, min, max);
			return form;
		}

		static void SetRange(Form form, int min, int max)
		{
			Field<NumericUpDown>(form, "minBox").Value = min;
			Field<NumericUpDown>(form, "maxBox").Value = max;
		}

		static ListBox.ObjectCollection Generate(Form form, int times)
		{
			for(int i = 0; i < times; i++)
				Field<MenuItem>(form, "genBtn").PerformClick();
			// The returned collection is the list box's own, so it keeps entries from earlier
			// clicks.
			return Field<ListBox>(form, "logBox").Items;
		}

		[Fact]
		public void MainOpensTheWindowWithItsBoxesHistoryCreditAndMenu()
		{
			string title = null;
			string[] menu = null, controls = null;
			EventHandler onIdle = null;
			onIdle = (s, e) =>
			{
				// The handler removes itself so it runs only on the first idle.
				Application.Idle -= onIdle;
				Form shown = Application.OpenForms.Cast<Form>().Single();
				title = shown.Text;
				menu = shown.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
				controls = shown.Controls.Cast<Control>().Select(c => c.Text).ToArray();
				shown.Close();
			};
			Application.Idle += onIdle;
			// Main only returns after the form is closed, which is why the locals are set before
			// the asserts.
			randType.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

			Assert.Equal("Random Num Gen", title);
			Assert.Equal(new[] { "Generate", "Clear" }, menu);
			Assert.Equal(new[] { "Maximum:", "Minimum:", "", "1", "0", "Version 1.2 - by Sam Carter" }, controls);
		}

		[Fact]
		public void GenerateAddsANumberFromMinimumToMaximumBothIncluded()
		{
			Form form = Create(4, 4);
			Assert.Equal(new object[] { "4-4: 4" }, Generate(form, 1).Cast<object>());
			SetRange(form, 4, 5);
			// With 100 clicks, missing 4 or 5 has odds near 2^-99; "4-4: 4" is still there from
			// the first click.
			var entries = Generate(form, 100).Cast<string>().Distinct().OrderBy(s => s);
			Assert.Equal(new[] { "4-4: 4", "4-5: 4", "4-5: 5" }, entries);
		}

		[Fact]
		public void GenerateWithMinimumAboveMaximumAddsNothing()
		{
			// The range is rejected with a message box; closing it lets Generate return.
			EventHandler onIdle = (s, e) =>
			{
				// ToArray copies the list first, so closing a dialog does not change OpenForms
				// while it is being enumerated.
				foreach(Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
					dialog.Close();
			};
			Application.Idle += onIdle;
			try
			{
				Assert.Empty(Generate(Create(9, 5), 1));
			}
			finally
			{
				Application.Idle -= onIdle;
			}
		}

		[Fact]
		public void GenerateLeavesNothingSelectedAndClearThenEmptiesTheWholeHistory()
		{
			Form form = Create(1, 3);
			Generate(form, 3);
			Assert.Equal(-1, Field<ListBox>(form, "logBox").SelectedIndex);
			Field<MenuItem>(form, "clearBtn").PerformClick();
			Assert.Empty(Field<ListBox>(form, "logBox").Items);
		}

		[Fact]
		public void ClearWithAnEntrySelectedRemovesOnlyThatEntry()
		{
			Form form = Create(1, 1);
			ListBox logBox = Field<ListBox>(form, "logBox");
			foreach(int n in new[] { 1, 2, 3 })
			{
				SetRange(form, n, n);
				Generate(form, 1);
			}
			// Index 1 selects the middle entry, "2-2: 2".
			logBox.SelectedIndex = 1;
			Field<MenuItem>(form, "clearBtn").PerformClick();
			Assert.Equal(new object[] { "1-1: 1", "3-3: 3" }, logBox.Items.Cast<object>());
		}
	}
}
