using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SC;

namespace KnifeTests
{
	/// <summary>Drives ImageKnife's MainForm as a user does: its menu items and buttons, mouse and
	/// keys through the controls' own events, and modal dialogs answered by a timer.</summary>
	public class Knife : IDisposable
	{
		public readonly MainForm Form = new MainForm();
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "knife" + Guid.NewGuid().ToString("N"));

		public Knife()
		{
			Directory.CreateDirectory(Folder);
			Form.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			if (!Form.IsDisposed)
				Form.Close();
			Directory.Delete(Folder, true);
		}

		public static T Field<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null)
					return (T)f.GetValue(o);
			}
			throw new MissingFieldException(name);
		}

		public T Get<T>(string name) { return Field<T>(Form, name); }

		public void Click(string item) { Get<ToolStripItem>(item).PerformClick(); Application.DoEvents(); }

		/// <summary>Writes a plain image of one colour.</summary>
		public string Image(string name, int width, int height, Color colour)
		{
			string path = Path.Combine(Folder, name);
			using (Bitmap b = new Bitmap(width, height))
			{
				using (Graphics g = Graphics.FromImage(b))
					g.Clear(colour);
				b.Save(path, ImageFormat.Png);
			}
			return path;
		}

		/// <summary>Runs action, answering each modal window it opens with answer (in order);
		/// returns the captions of the windows answered.</summary>
		public List<string> Modal(Action action, params Action<Form>[] answers)
		{
			List<string> seen = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 200;
			DateTime deadline = DateTime.Now.AddSeconds(30);
			timer.Tick += delegate
			{
				// A window left unanswered is cancelled, so no run can hang on it.
				if (DateTime.Now > deadline)
					foreach (Form f in new List<Form>(EnumerateForms()))
						if (f != Form && f.Modal)
							f.DialogResult = DialogResult.Cancel;
				foreach (Form f in new List<Form>(EnumerateForms()))
					if (f != Form && f.Visible && f.Modal && seen.Count < answers.Length && !answered.Contains(f))
					{
						answered.Add(f);
						seen.Add(f.Text);
						// Answered from the message queue, so this timer goes on ticking while the
						// answer opens a modal window of its own.
						f.BeginInvoke(answers[seen.Count - 1], f);
						break;
					}
			};
			answered.Clear();
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			Application.DoEvents();
			return seen;
		}
		readonly List<Form> answered = new List<Form>();

		static IEnumerable<Form> EnumerateForms()
		{
			foreach (Form f in Application.OpenForms)
				yield return f;
		}

		public static void Ok(Form f) { f.DialogResult = DialogResult.OK; }

		/// <summary>Presses a file dialog's Open or Save button, which takes the name in its box.</summary>
		public static void Accept(Form f)
		{
			foreach (Control c in f.Controls)
				if (c is Button && (c.Text == "Open" || c.Text == "Save"))
					((Button)c).PerformClick();
		}

		/// <summary>Opens the folder through File > New.</summary>
		public void OpenFolder()
		{
			Get<FolderBrowserDialog>("folderBrowserDialog").SelectedPath = Folder;
			Modal(delegate { Click("openDirectoryMenuItem"); }, Ok);
		}

		public void Mouse(string what, MouseButtons button, int x, int y)
		{
			PictureBox box = Get<PictureBox>("pictureBox");
			typeof(Control).GetMethod("OnMouse" + what, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(box, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
		}

		public void Drag(int x1, int y1, int x2, int y2)
		{
			Mouse("Down", MouseButtons.Left, x1, y1);
			Mouse("Move", MouseButtons.Left, x2, y2);
			Mouse("Up", MouseButtons.Left, x2, y2);
		}

		public void Key(Keys key, bool down = true)
		{
			typeof(Control).GetMethod(down ? "OnKeyDown" : "OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(Form, new object[] { new KeyEventArgs(key) });
		}

		public string Current { get { return Get<ToolStripLabel>("fileNameLabel").Text; } }
		public string Position { get { return Get<ToolStripStatusLabel>("workingStatusLabel").Text; } }

		/// <summary>The region list's rows as "X,Y,W,H".</summary>
		public List<string> Regions
		{
			get
			{
				List<string> rows = new List<string>();
				foreach (ListViewItem item in Get<ListView>("selectionList").Items)
					rows.Add(item.SubItems[0].Text + "," + item.SubItems[1].Text + "," + item.SubItems[2].Text + "," + item.SubItems[3].Text);
				return rows;
			}
		}

		public Color Pixel(int x, int y) { return ((Bitmap)Get<PictureBox>("pictureBox").Image).GetPixel(x, y); }
	}
}
