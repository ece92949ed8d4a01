/*
 * Drives the Options form end to end: each test writes a Console.conf into its own temp directory,
 * opens Options, clicks buttons by control name and checks the list rows and saved files. A button
 * that opens a modal dialog blocks PerformClick, so a test must call Answer before pressing such a
 * button. Answer arms a Timer, and its Tick, raised while the dialog's message loop runs, records
 * the dialog in seen and then runs the queued action that closes it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Console.Tests
{
	// Drives Options as the program does: buttons pressed by name, the modal dialog answered from a Timer.
	public class OptionsTests : IDisposable
	{
		/// <summary>
		/// Each test instance gets a fresh random directory, which Dispose deletes along with its
		/// contents.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		readonly Timer timer = new Timer { Interval = 50 };
		Action<Form> answer;
		string seen;

		public OptionsTests()
		{
			Directory.CreateDirectory(dir);
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (!(form is Options))
					{
						// The timer is stopped before answering so that a later tick cannot answer
						// the same or a following dialog twice.
						timer.Stop();
						var item = form as EditItem;
						// For example, an EditItem opened on record b gives "Edit
						// Item|b|/bin/b|-b", while any other form gives only its caption, such as
						// "Console - Error".
						seen = item == null ? form.Text : string.Join("|", form.Text, item.Alias, item.Path, item.Attributes);
						answer(form);
						return;
					}
			};
			// Every test that writes Conf expects Options to find Console.conf and Console.xml in
			// this directory.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
		}

		public void Dispose()
		{
			timer.Dispose();
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// The tests write this file as three lines per record: alias, path, attributes.
		/// </summary>
		string Conf => Path.Combine(dir, "Console.conf");

		static Options Open()
		{
			var options = new Options();
			options.Show();
			return options;
		}

		static ListView List(Form form) => (ListView)form.Controls["listView1"];

		static void Press(Form form, string button) => ((Button)form.Controls[button]).PerformClick();

		/// <summary>
		/// Returns the first three columns of a row in the order alias, path, attributes.
		/// </summary>
		static string[] Row(ListViewItem item) => new[] { item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text };

		// Answers the next modal form above Options; seen records its caption and, for EditItem, the fields it opened with.
		void Answer(Action<Form> act)
		{
			answer = act;
			timer.Start();
		}

		/// <summary>
		/// Overwrites all three fields and then presses the named button, so that button's
		/// DialogResult decides whether the changes are kept.
		/// </summary>
		static Action<Form> Fill(string alias, string path, string attributes, string button) => form =>
		{
			var item = (EditItem)form;
			item.Alias = alias;
			item.Path = path;
			item.Attributes = attributes;
			Press(item, button);
		};

		[Fact]
		public void AddPutsTheConfirmedItemInTheList()
		{
			var options = Open();
			Answer(Fill("np", "/usr/bin/nano", "-w", "buttonOK"));
			Press(options, "buttonAdd");
			// The caption and three empty fields show that Add opens a blank dialog.
			Assert.Equal("New Item|||", seen);
			Assert.Equal(new[] { "np", "/usr/bin/nano", "-w" }, Row(List(options).Items[0]));
		}

		[Fact]
		public void EditChangesTheSelectedItem()
		{
			File.WriteAllText(Conf, "a\n/bin/a\n-a\nb\n/bin/b\n-b\n");
			var options = Open();
			List(options).Items[1].Selected = true;
			Answer(Fill("c", "/bin/c", "-c", "buttonOK"));
			Press(options, "buttonEdit");
			Assert.Equal("Edit Item|b|/bin/b|-b", seen);
			Assert.Equal(new[] { "a", "/bin/a", "-a" }, Row(List(options).Items[0]));
			Assert.Equal(new[] { "c", "/bin/c", "-c" }, Row(List(options).Items[1]));
		}

		[Fact]
		public void RemoveDropsTheSelectedItem()
		{
			File.WriteAllText(Conf, "a\n/bin/a\n-a\nb\n/bin/b\n-b\n");
			var options = Open();
			List(options).Items[0].Selected = true;
			Press(options, "buttonRemove");
			Assert.Equal(new[] { "b", "/bin/b", "-b" }, Row(List(options).Items[0]));
			Assert.Single(List(options).Items);
		}

		[Fact]
		public void OkSavesConfAndXmlThatTheNextOptionsShows()
		{
			File.WriteAllText(Conf, "a\n/bin/a\n-a\n");
			var options = Open();
			Answer(Fill("b", "/bin/b", "", "buttonOK"));
			Press(options, "buttonAdd");
			Press(options, "buttonOK");
			// The empty attributes value is still written as its own line, so each record keeps
			// three lines.
			Assert.Equal(new[] { "a", "/bin/a", "-a", "b", "/bin/b", "" }, File.ReadAllLines(Conf));
			var xml = new XmlDocument();
			xml.Load(Path.Combine(dir, "Console.xml"));
			var links = xml.SelectNodes("/Configuration/Link");
			Assert.Equal(2, links.Count);
			Assert.Equal("/bin/b", links[1]["Path"].InnerText);
			// A second Options instance reads the saved data back from disk.
			Assert.Equal(new[] { "b", "/bin/b", "" }, Row(List(Open()).Items[1]));
		}

		[Fact]
		public void CancelSavesNothing()
		{
			File.WriteAllText(Conf, "a\n/bin/a\n-a\n");
			var options = Open();
			List(options).Items[0].Selected = true;
			Press(options, "buttonRemove");
			Press(options, "buttonCancel");
			// Comparing the exact text shows that Cancel did not rewrite the file.
			Assert.Equal("a\n/bin/a\n-a\n", File.ReadAllText(Conf));
			Assert.False(File.Exists(Path.Combine(dir, "Console.xml")));
		}

		[Fact]
		public void EditAndRemoveWithNothingSelectedChangeNothing()
		{
			File.WriteAllText(Conf, "a\n/bin/a\n-a\n");
			var options = Open();
			Press(options, "buttonEdit");
			Press(options, "buttonRemove");
			Assert.Equal(new[] { "a", "/bin/a", "-a" }, Row(List(options).Items[0]));
			Assert.Single(List(options).Items);
		}

		[Fact]
		public void CancelledEditItemAddsOrChangesNothing()
		{
			File.WriteAllText(Conf, "a\n/bin/a\n-a\n");
			var options = Open();
			Answer(Fill("b", "/bin/b", "-b", "buttonCancel"));
			Press(options, "buttonAdd");
			Assert.Single(List(options).Items);
			List(options).Items[0].Selected = true;
			// Closing the dialog without a button still counts as not OK, so the changed alias is
			// discarded.
			Answer(form => { ((EditItem)form).Alias = "b"; form.Close(); });
			Press(options, "buttonEdit");
			Assert.Equal("Edit Item|a|/bin/a|-a", seen);
			Assert.Equal(new[] { "a", "/bin/a", "-a" }, Row(List(options).Items[0]));
		}

		[Fact]
		public void LoadDataDropsATrailingShortRecord()
		{
			// Five lines give one full record plus a two-line remainder, and that remainder is not
			// loaded.
			File.WriteAllText(Conf, "a\n/bin/a\n-a\nb\n/bin/b");
			Assert.Single(List(Open()).Items);
		}

		[Fact]
		public void UnwritableXmlShowsTheErrorAndKeepsConf()
		{
			// A directory with the XML file's name makes writing Console.xml fail.
			Directory.CreateDirectory(Path.Combine(dir, "Console.xml"));
			var options = Open();
			Answer(Fill("a", "/bin/a", "-a", "buttonOK"));
			Press(options, "buttonAdd");
			Answer(form => form.Close());
			Press(options, "buttonOK");
			Assert.Equal("Console - Error", seen);
			// Console.conf is still written with the added item even though the XML save failed.
			Assert.Equal(new[] { "a", "/bin/a", "-a" }, File.ReadAllLines(Conf));
		}
	}
}
