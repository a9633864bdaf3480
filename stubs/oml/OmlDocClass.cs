// Stand-in for OMLComLib.OmlDocClass, the macro engine (a native COM class of the macro-language interpreter)
// that VELTARIX.Connexion.ComService's OmlCom hosts. Only the members OmlCom calls. Macro books are the *.mbk compound files of the
// macro folder; each macro is a "<name>.src" stream (at the top or in a module storage), read and written with
// OpenMcdf as MacroEventLib's MacroUpdater does. No interpreter: RunMacro records which macro it was asked to run and
// reports Running until StopMacro; a recording collects the actions Record is given and StopRecording writes
// them into the macro as its source.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using OpenMcdf;

namespace OMLComLib
{
	public class OmlDocClass
	{
		private string m_sMacroPath = "";
		private string m_sRecordingMacro;
		private StringBuilder m_sbRecorded;
		private bool m_bPaused;

		/// <summary>What the engine was asked to run, in order ("Book!Macro").</summary>
		public List<string> RunRequests = new List<string>();

		public short Running { get; private set; }

		public short Recording
		{
			get { return (short)((m_sbRecorded != null && !m_bPaused) ? 1 : 0); }
		}

		/// <summary>The host may close unless a recording is still open.</summary>
		public short CanClose
		{
			get { return (short)(m_sbRecorded == null ? 1 : 0); }
		}

		/// <summary>Every macro of every book in the macro folder, "Book!Macro", each followed by a comma (the client takes an entry at its comma).</summary>
		public string MacrosList
		{
			get
			{
				List<string> list = new List<string>();
				if (Directory.Exists(m_sMacroPath))
				{
					string[] books = Directory.GetFiles(m_sMacroPath, "*.mbk");
					Array.Sort(books, StringComparer.OrdinalIgnoreCase);
					foreach (string book in books)
					{
						using (RootStorage root = RootStorage.OpenRead(book, StorageModeFlags.None))
						{
							foreach (string macro in MacroNames(root))
								list.Add(Path.GetFileNameWithoutExtension(book) + "!" + macro + ",");
						}
					}
				}
				return string.Concat(list);
			}
		}

		public bool Initialize(string macroDirectory, string appName, string helpFilePath)
		{
			SetPath(macroDirectory);
			return Directory.Exists(m_sMacroPath);
		}

		public void SetPath(string macroPath)
		{
			m_sMacroPath = macroPath;
		}

		/// <summary>The macro manager window: lists the books and macros; runs one or records a new one.</summary>
		public void MacroHandler()
		{
			// Hosted in-process (no COM service process), the window opens on the host's UI thread:
			// Mono's X11 driver does not survive a second UI thread.
			if (Application.OpenForms.Count > 0)
			{
				Form host = Application.OpenForms[0];
				host.BeginInvoke((MethodInvoker)(() => new MacroManagerForm(this).Show(host)));
				return;
			}
			Application.Run(new MacroManagerForm(this));
		}

		public void RunMacro(string fullMacroName, short displayMessages)
		{
			ReadSource(fullMacroName);
			RunRequests.Add(fullMacroName);
			Running = 1;
		}

		public void StopMacro()
		{
			Running = 0;
		}

		/// <summary>Opens a recording into the macro "Book!Macro" (what the manager window's Record button does); any other name is refused.</summary>
		public void StartRecording(string fullMacroName)
		{
			Split(fullMacroName);
			m_sRecordingMacro = fullMacroName;
			m_sbRecorded = new StringBuilder();
			m_bPaused = false;
		}

		public void Record(string text)
		{
			if (Recording == 1)
				m_sbRecorded.Append(text);
		}

		public void PauseRecording()
		{
			m_bPaused = true;
		}

		public void ResumeRecording()
		{
			m_bPaused = false;
		}

		/// <summary>Writes the recorded actions as the macro's source, in the form the converter of MacroEventLib expects.</summary>
		public void StopRecording()
		{
			if (m_sbRecorded == null)
				return;
			string source = "Sub Main\r\n\tDim CS As Object\r\n\tSet CS = CreateObject(\"Connex.Client\")\r\n" + m_sbRecorded + "\r\nEnd Sub\r\n";
			string[] parts = Split(m_sRecordingMacro);
			string book = BookPath(parts[0]);
			using (RootStorage root = File.Exists(book) ? RootStorage.Open(book, FileMode.Open, FileAccess.ReadWrite) : RootStorage.Create(book))
			{
				string name = parts[1] + ".src";
				if (root.ContainsEntry(name))
					root.Delete(name);
				using (CfbStream stream = root.CreateStream(name))
				{
					byte[] data = Encoding.Default.GetBytes(source);
					stream.Write(data, 0, data.Length);
				}
			}
			m_sbRecorded = null;
			m_sRecordingMacro = null;
		}

		public void PrintMacro(string fullMacroName, string defaultPrinter, string fontName)
		{
			string[] lines = ReadSource(fullMacroName).Replace("\r\n", "\n").Split('\n');
			int next = 0;
			using (Font font = new Font(fontName, 10))
			using (PrintDocument doc = new PrintDocument())
			{
				if (!string.IsNullOrEmpty(defaultPrinter))
					doc.PrinterSettings.PrinterName = defaultPrinter;
				doc.DocumentName = fullMacroName;
				doc.PrintPage += (s, e) =>
				{
					// In points: Mono prints text one unit to 1/72 inch whatever the page unit, while the page gives its bounds in 1/100 inch.
					e.Graphics.PageUnit = GraphicsUnit.Point;
					RectangleF bounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
					float y = bounds.Top;
					while (next < lines.Length && y + font.Height <= bounds.Bottom)
					{
						e.Graphics.DrawString(lines[next++], font, Brushes.Black, bounds.Left, y);
						y += font.Height;
					}
					e.HasMorePages = next < lines.Length;
				};
				doc.Print();
			}
		}

		/// <summary>No compiler here: the macro's source is read (so a missing macro fails) and nothing is built.</summary>
		public void CompileMacro(string fullMacroName)
		{
			ReadSource(fullMacroName);
		}

		private string[] Split(string fullMacroName)
		{
			int bang = fullMacroName.IndexOf('!');
			if (bang < 0)
				throw new ArgumentException("Macro name must be Book!Macro: " + fullMacroName);
			return new string[] { fullMacroName.Substring(0, bang), fullMacroName.Substring(bang + 1) };
		}

		private string BookPath(string book)
		{
			return Path.Combine(m_sMacroPath, book.EndsWith(".mbk", StringComparison.OrdinalIgnoreCase) ? book : book + ".mbk");
		}

		private string ReadSource(string fullMacroName)
		{
			string[] parts = Split(fullMacroName);
			using (RootStorage root = RootStorage.OpenRead(BookPath(parts[0]), StorageModeFlags.None))
			{
				string source = FindSource(root, parts[1] + ".src");
				if (source == null)
					throw new FileNotFoundException("No macro " + fullMacroName);
				return source;
			}
		}

		private static IEnumerable<string> MacroNames(Storage storage)
		{
			foreach (EntryInfo entry in storage.EnumerateEntries())
			{
				if (entry.Type == EntryType.Storage)
				{
					foreach (string name in MacroNames(storage.OpenStorage(entry.Name)))
						yield return name;
				}
				else if (entry.Name.EndsWith(".src", StringComparison.OrdinalIgnoreCase))
					yield return entry.Name.Substring(0, entry.Name.Length - 4);
			}
		}

		private static string FindSource(Storage storage, string name)
		{
			foreach (EntryInfo entry in storage.EnumerateEntries())
			{
				if (entry.Type == EntryType.Storage)
				{
					string source = FindSource(storage.OpenStorage(entry.Name), name);
					if (source != null)
						return source;
				}
				else if (string.Equals(entry.Name, name, StringComparison.OrdinalIgnoreCase))
				{
					using (CfbStream stream = storage.OpenStream(entry.Name))
					using (StreamReader reader = new StreamReader(stream, Encoding.Default))
						return reader.ReadToEnd();
				}
			}
			return null;
		}
	}

	/// <summary>The engine's macro manager window, plainly: the macro list, Run, and Record into a named macro.</summary>
	internal class MacroManagerForm : Form
	{
		public MacroManagerForm(OmlDocClass oml)
		{
			Text = "Macros";
			ClientSize = new Size(420, 320);
			ListBox list = new ListBox { Dock = DockStyle.Fill };
			foreach (string macro in oml.MacrosList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				list.Items.Add(macro);
			TextBox name = new TextBox { Dock = DockStyle.Bottom, Text = "MyMacros!NewMacro" };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
			Button run = new Button { Text = "Run" };
			run.Click += (s, e) => { if (list.SelectedItem != null) { oml.RunMacro((string)list.SelectedItem, 1); Close(); } };
			Button record = new Button { Text = "Record" };
			// A refused name is shown here and the window stays open; no recording starts, so the host shows none.
			record.Click += (s, e) =>
			{
				try { oml.StartRecording(name.Text); Close(); }
				catch (ArgumentException ex) { MessageBox.Show(this, ex.Message, Text); }
			};
			Button close = new Button { Text = "Close" };
			close.Click += (s, e) => Close();
			buttons.Controls.AddRange(new Control[] { run, record, close });
			Controls.Add(list);
			Controls.Add(name);
			Controls.Add(buttons);
		}
	}
}
