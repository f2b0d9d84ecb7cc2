/*
 * NUnit tests that drive ImageKnife's main window through the Knife helper on an STA thread, each
 * with a fresh window and temporary folder. SetUp writes three single-colour images of different
 * sizes plus a text file, and back-dates c.jpg by two hours and b.png by one, so name order (a, b,
 * c) and modified-time order (c, b, a) differ. Tests click named items, feed mouse and key events,
 * answer modal dialogs through Knife.Modal in the order they open, and check controls, picture-box
 * pixels, saved projects and exported files. TearDown closes the window and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using SC;

namespace KnifeTests
{
	[TestFixture, RequiresSTA]
	public class KnifeTests
	{
		Knife k;

		[SetUp]
		public void Open()
		{
			k = new Knife();
			// Each image has its own size and colour, so a test can tell by size or pixel which
			// file is shown or exported: a.png is Lime 200x300, b.png Red 300x200, c.jpg Blue
			// 320x240.
			k.Image("b.png", 300, 200, Color.Red);
			k.Image("a.png", 200, 300, Color.Lime);
			k.Image("c.jpg", 320, 240, Color.Blue);
			File.WriteAllText(Path.Combine(k.Folder, "notes.txt"), "not an image");
			File.SetLastWriteTime(Path.Combine(k.Folder, "c.jpg"), DateTime.Now.AddHours(-2));
			File.SetLastWriteTime(Path.Combine(k.Folder, "b.png"), DateTime.Now.AddHours(-1));
		}

		[TearDown]
		public void Close() { k.Dispose(); }

		[Test]
		public void ProgramStartsTheMainWindow()
		{
			// Starts the built program as a separate mono process; the test passes only if it is
			// still running after six seconds, and it is then killed so it does not outlive the
			// test.
			Process p = Process.Start(new ProcessStartInfo("mono", typeof(MainForm).Assembly.Location) { UseShellExecute = false });
			bool exited = p.WaitForExit(6000);
			if (!exited) p.Kill();
			Assert.IsFalse(exited, "the program keeps its window open");
		}

		[Test]
		public void OpenAFolderOfImages()
		{
			Assert.IsFalse(k.Get<ToolStripItem>("nextButton").Enabled);
			k.OpenFolder();
			Assert.AreEqual("a.png", k.Current);
			Assert.AreEqual("1/3", k.Position);
			ListView folder = k.Get<ListView>("folderView");
			Assert.AreEqual(new string[] { "a.png", "b.png", "c.jpg" }, new string[] { folder.Items[0].Text, folder.Items[1].Text, folder.Items[2].Text });
			Assert.AreEqual(new Size(200, 300), k.Get<PictureBox>("pictureBox").Image.Size);
			Assert.IsTrue(k.Get<ToolStripItem>("nextButton").Enabled);
			Assert.IsFalse(k.Get<ToolStripItem>("previousButton").Enabled);
			System.Collections.Generic.Dictionary<string, Image> thumbnails = k.Get<System.Collections.Generic.Dictionary<string, Image>>("thumbnailCache");
			// Thumbnails are expected to arrive later, so this waits up to 50 rounds of 100 ms,
			// pumping messages, until all three are cached.
			for (int i = 0; i < 50 && thumbnails.Count < 3; i++) { System.Threading.Thread.Sleep(100); Application.DoEvents(); }
			Assert.AreEqual(3, thumbnails.Count);
			// The expected sizes fit each image into 100 wide by 90 high keeping its shape, with
			// fractions dropped: 200x300 gives 90*200/300 = 60 by 90, and 300x200 gives 100 by 66.
			Assert.AreEqual(new Size(90 * 200 / 300, 90), thumbnails[Path.Combine(k.Folder, "a.png")].Size);
			Assert.AreEqual(new Size(100, 66), thumbnails[Path.Combine(k.Folder, "b.png")].Size);

			string other = Directory.CreateDirectory(Path.Combine(k.Folder, "other")).FullName;
			using (Bitmap wide = new Bitmap(300, 100))
				wide.Save(Path.Combine(other, "a.png"));
			k.Get<FolderBrowserDialog>("folderBrowserDialog").SelectedPath = other;
			// The second folder holds another a.png of 300x100, looked up by its full path, so it
			// must get its own thumbnail of 100 by 33.
			k.Modal(delegate { k.Click("openDirectoryMenuItem"); }, Knife.Ok);
			Assert.AreEqual("1/1", k.Position);
			for (int i = 0; i < 50 && thumbnails.Count < 4; i++) { System.Threading.Thread.Sleep(100); Application.DoEvents(); }
			Assert.AreEqual(new Size(100, 33), thumbnails[Path.Combine(other, "a.png")].Size, "the other folder's own a.png");
		}

		[Test]
		public void WithNoImageTheMouseMarksNothing()
		{
			// With no folder open, presses, releases and a shift-held move must add no region.
			k.Mouse("Down", MouseButtons.Left, 10, 10);
			k.Mouse("Up", MouseButtons.Left, 40, 40);
			k.Mouse("Up", MouseButtons.Right, 10, 10);
			k.Key(Keys.ShiftKey | Keys.Shift);
			k.Mouse("Move", MouseButtons.None, 10, 10);
			k.Key(Keys.ShiftKey, false);
			Assert.AreEqual(0, k.Regions.Count);
		}

		[Test]
		public void AnUnreadableImageIsReportedAndSkipped()
		{
			// d.png has an image extension but holds text, so it counts in the 1/4 position yet
			// cannot be loaded.
			File.WriteAllText(Path.Combine(k.Folder, "d.png"), "not an image");
			System.Collections.Generic.List<Exception> errors = new System.Collections.Generic.List<Exception>();
			// Errors raised while the folder view paints go to Application.ThreadException rather
			// than to the test, so they are collected there and the handler is removed in finally.
			System.Threading.ThreadExceptionEventHandler caught = delegate(object sender, System.Threading.ThreadExceptionEventArgs e) { errors.Add(e.Exception); };
			Application.ThreadException += caught;
			try { k.OpenFolder(); k.Get<ListView>("folderView").Refresh(); Application.DoEvents(); }
			finally { Application.ThreadException -= caught; }
			CollectionAssert.IsEmpty(errors, "the folder view paints the unreadable file");
			Assert.AreEqual("1/4", k.Position);
			// d.png sorts last by name; showing it is expected to put its name and an error in the
			// status bar and leave the picture box empty, and neither a drag nor a colour choice
			// may then add a region.
			k.Click("lastButton");
			StringAssert.StartsWith("d.png: ", k.Get<ToolStripStatusLabel>("messageStatusLabel").Text);
			Assert.IsNull(k.Get<PictureBox>("pictureBox").Image);
			k.Drag(10, 10, 60, 40);
			k.Modal(delegate { k.Click("colorSelectButton"); }, Knife.Ok);
			Assert.AreEqual(0, k.Regions.Count);
			k.Click("firstButton");
			Assert.AreEqual("a.png", k.Current);
		}

		[Test]
		public void MoveBetweenImagesWithButtonsKeysAndTheFolderView()
		{
			k.OpenFolder();
			k.Click("nextButton");
			Assert.AreEqual("b.png", k.Current);
			k.Click("lastButton");
			Assert.AreEqual("c.jpg", k.Current);
			Assert.AreEqual("3/3", k.Position);
			Assert.IsFalse(k.Get<ToolStripItem>("nextButton").Enabled);
			k.Click("previousButton");
			Assert.AreEqual("b.png", k.Current);
			k.Click("firstButton");
			Assert.AreEqual("a.png", k.Current);
			// Each forward key is tried from the first image and each back key from the last, so
			// every one must land on b.png; the key name labels a failure.
			foreach (Keys key in new Keys[] { Keys.Right, Keys.J, Keys.D })
			{
				k.Click("firstButton");
				k.Key(key);
				Assert.AreEqual("b.png", k.Current, key.ToString());
			}
			foreach (Keys key in new Keys[] { Keys.Left, Keys.K, Keys.A })
			{
				k.Click("lastButton");
				k.Key(key);
				Assert.AreEqual("b.png", k.Current, key.ToString());
			}
			// Shift with an arrow jumps to the last or first image, and Left on the first stays
			// there.
			k.Key(Keys.Shift | Keys.Right);
			Assert.AreEqual("c.jpg", k.Current);
			k.Key(Keys.Shift | Keys.Left);
			Assert.AreEqual("a.png", k.Current);
			k.Key(Keys.Left);
			Assert.AreEqual("a.png", k.Current);
			// Selecting a row in the folder view is expected to show that image at once.
			k.Get<ListView>("folderView").Items[2].Selected = true;
			Assert.AreEqual("c.jpg", k.Current);
			Assert.AreEqual("3/3", k.Position);
		}

		[Test]
		public void MarkRegionsFreeAndWithARatio()
		{
			k.OpenFolder();
			k.Drag(10, 20, 60, 50);
			// A free drag from (10,20) to (60,50) gives X 10, Y 20, width 50, height 30; pixel
			// (30,30) inside it is tinted while (100,100) outside stays Lime.
			CollectionAssert.AreEqual(new string[] { "10,20,50,30" }, k.Regions);
			Color fill = k.Pixel(30, 30);
			Assert.AreNotEqual(Color.Lime.ToArgb(), fill.ToArgb());
			Assert.AreEqual(Color.Lime.ToArgb(), k.Pixel(100, 100).ToArgb());
			k.Click("r11RateMenuItem");
			// With 1:1 the height follows the width, so a 40 by 20 drag gives 40 by 40; with 1:2 a
			// 20 by 10 drag gives 20 by 40.
			k.Drag(100, 100, 140, 120);
			CollectionAssert.Contains(k.Regions, "100,100,40,40");
			k.Click("r12RateMenuItem");
			k.Drag(100, 200, 120, 210);
			CollectionAssert.Contains(k.Regions, "100,200,20,40");
			// A drag of zero size adds no region.
			k.Drag(5, 5, 5, 5);
			Assert.AreEqual(3, k.Regions.Count);
			// Regions belong to one image: the next image has none, and going back shows all three
			// again.
			k.Click("nextButton");
			Assert.AreEqual(0, k.Regions.Count);
			k.Click("previousButton");
			Assert.AreEqual(3, k.Regions.Count);
		}

		[Test]
		public void RemoveRegionsByRightClickAndFromTheList()
		{
			k.OpenFolder();
			k.Drag(10, 10, 110, 110);
			k.Drag(20, 20, 40, 40);
			k.Drag(150, 150, 190, 190);
			// (30,30) lies inside both the 100x100 region and the 20x20 one within it, yet only
			// the 20x20 one is expected to go; a right click at (199,5), inside none, removes
			// nothing.
			k.Mouse("Up", MouseButtons.Right, 30, 30);
			CollectionAssert.AreEquivalent(new string[] { "10,10,100,100", "150,150,40,40" }, k.Regions);
			k.Mouse("Up", MouseButtons.Right, 199, 5);
			Assert.AreEqual(2, k.Regions.Count);
			ListView list = k.Get<ListView>("selectionList");
			foreach (ListViewItem item in list.Items)
				item.Selected = item.Text == "150";
			k.Get<ToolStripItem>("removeContextMenuItem").PerformClick();
			CollectionAssert.AreEqual(new string[] { "10,10,100,100" }, k.Regions);
			Assert.AreEqual(Color.Lime.ToArgb(), k.Pixel(170, 170).ToArgb());
		}

		[Test]
		public void MoveARegionWithShiftDrag()
		{
			k.OpenFolder();
			k.Drag(10, 10, 60, 40);
			k.Key(Keys.ShiftKey | Keys.Shift);
			// With Shift held, the drag moves the region under (20,20) by the drag's offset
			// (50,100), so 10,10 becomes 60,110 with its size kept, and the old spot shows plain
			// Lime.
			k.Drag(20, 20, 70, 120);
			k.Key(Keys.ShiftKey, false);
			CollectionAssert.AreEqual(new string[] { "60,110,50,30" }, k.Regions);
			Assert.AreEqual(Color.Lime.ToArgb(), k.Pixel(20, 20).ToArgb());
			Assert.AreNotEqual(Color.Lime.ToArgb(), k.Pixel(80, 120).ToArgb());
		}

		[Test]
		public void HighlightSelectedRegions()
		{
			k.OpenFolder();
			k.Drag(10, 10, 60, 40);
			k.Drag(100, 100, 150, 140);
			ListView list = k.Get<ListView>("selectionList");
			list.Items[1].Selected = true;
			// Selecting the second row is expected to outline region 100,100,50,40 in Magenta
			// along its left edge x = 100, and not the first region; clearing the selection
			// removes the outline.
			Assert.Greater(OutlinePixels(100, 100, 140), 0);
			Assert.AreEqual(0, OutlinePixels(10, 10, 40));
			list.Items[1].Selected = false;
			Assert.AreEqual(0, OutlinePixels(100, 100, 140));
		}

		/// <summary>Pixels in the mark colour along a region's left edge.</summary>
		int OutlinePixels(int x, int top, int bottom)
		{
			int count = 0;
			// Counts from top up to but not including bottom, reading the picture box's current
			// image.
			for (int y = top; y < bottom; y++)
				if (k.Pixel(x, y).ToArgb() == Color.Magenta.ToArgb())
					count++;
			return count;
		}

		[Test]
		public void SortZoomTileAndColour()
		{
			k.OpenFolder();
			// By modified time c.jpg, back-dated most, comes first both as the current image and
			// in the folder view.
			k.Click("modifiedTimOrderMenuItem");
			Assert.AreEqual("c.jpg", k.Current);
			Assert.AreEqual("c.jpg", k.Get<ListView>("folderView").Items[0].Text);
			k.Click("nameOrderMenuItem");
			Assert.AreEqual("a.png", k.Current);

			PictureBox box = k.Get<PictureBox>("pictureBox");
			k.Click("fullScreenButton");
			Assert.AreEqual(PictureBoxSizeMode.Zoom, box.SizeMode);
			Assert.AreEqual(DockStyle.Fill, box.Dock);
			k.Click("fullScreenButton");
			Assert.AreEqual(PictureBoxSizeMode.AutoSize, box.SizeMode);

			SplitContainer split = k.Get<SplitContainer>("splitContainer");
			k.Click("bgTileButton");
			Assert.IsNotNull(split.Panel2.BackgroundImage);
			k.Click("bgTileButton");
			Assert.IsNull(split.Panel2.BackgroundImage);

			k.Drag(10, 10, 60, 40);
			// The answer sets the colour dialog's Color before pressing OK, so the region's fill
			// is expected to have no red and a blue part above 100.
			k.Modal(delegate { k.Click("colorSelectButton"); }, delegate(Form f) { k.Get<ColorDialog>("colorDialog").Color = Color.Blue; Knife.Ok(f); });
			Color fill = k.Pixel(30, 30);
			Assert.AreEqual(0, fill.R);
			Assert.Greater(fill.B, 100);
		}

		[Test]
		public void SaveAndReopenAProject()
		{
			k.OpenFolder();
			k.Click("nextButton");
			k.Drag(10, 10, 60, 40);
			k.Click("r43RateMenuItem");
			k.Click("bgTileButton");
			string project = Path.Combine(k.Folder, "project.xml");
			k.Get<SaveFileDialog>("saveFileDialog").FileName = project;
			// Knife.Accept presses the save dialog's Save button, which takes the file name set
			// just before.
			k.Modal(delegate { k.Click("saveAsMenuItem"); }, Knife.Accept);
			Assert.IsTrue(File.Exists(project));

			// A second window opening the project must restore the current image (b.png, 2/3), its
			// region, the 4:3 ratio and the tiled background; a failed check shows the saved XML.
			using (Knife other = new Knife())
			{
				other.Get<OpenFileDialog>("openFileDialog").FileName = project;
				other.Modal(delegate { other.Click("openXMLMenuItem"); }, Knife.Accept);
				Assert.AreEqual("b.png", other.Current);
				Assert.AreEqual("2/3", other.Position);
				CollectionAssert.AreEqual(new string[] { "10,10,50,30" }, other.Regions);
				Assert.IsTrue(other.Get<ToolStripMenuItem>("r43RateMenuItem").Checked, File.ReadAllText(project));
				Assert.IsTrue(other.Get<ToolStripButton>("bgTileButton").Checked, File.ReadAllText(project));

				// With b.png gone the project is opened again: the list shrinks to two images and
				// the first is shown.
				File.Delete(Path.Combine(k.Folder, "b.png"));
				other.Modal(delegate { other.Click("openXMLMenuItem"); }, Knife.Accept);
				Assert.AreEqual("a.png", other.Current, "a project's image that is gone falls back to the first");
				Assert.AreEqual("1/2", other.Position);

				File.WriteAllText(project, "<IKT><Application/></IKT>");
				// A project with no content is expected to bring an Error dialog after the Open
				// dialog; Modal returns both captions in the order answered.
				CollectionAssert.AreEqual(new string[] { "Open", "Error" }, other.Modal(delegate { other.Click("openXMLMenuItem"); }, Knife.Accept, Knife.Ok));
			}
		}

		/// <summary>
		/// Builds an answer for an export dialog: sets its folder, pattern (left at the default
		/// when null) and format by reflection, then presses OK.
		/// </summary>
		static Action<Form> Export(string folder, string pattern, string ext)
		{
			return delegate(Form f)
			{
				Knife.Field<TextBox>(f, "directoryPath").Text = folder;
				if (pattern != null) Knife.Field<MaskedTextBox>(f, "filenameFormat").Text = pattern;
				Knife.Field<ComboBox>(f, "extention").SelectedItem = ext;
				Knife.Field<Button>(f, "buttonOK").PerformClick();
			};
		}

		[Test]
		public void ExportTheMarkedRegions()
		{
			k.OpenFolder();
			k.Drag(10, 10, 60, 40);
			k.Drag(100, 100, 120, 150);
			k.Click("nextButton");
			k.Drag(1, 1, 31, 31);
			string output = Directory.CreateDirectory(Path.Combine(k.Folder, "out")).FullName;
			k.Modal(delegate { k.Click("exportSelectedRectanglesToolStripMenuItem"); }, Export(output, null, "png"));
			string[] files = Directory.GetFiles(output);
			// The default pattern gives part_X_Y_W_H_name, so the two regions of a.png and one of
			// b.png give three files, each cut at its region's size in its image's colour.
			CollectionAssert.AreEquivalent(new string[] { "part_100_100_20_50_a.png", "part_10_10_50_30_a.png", "part_1_1_30_30_b.png" }, Array.ConvertAll(files, Path.GetFileName));
			using (Bitmap part = new Bitmap(Path.Combine(output, "part_100_100_20_50_a.png")))
			{
				Assert.AreEqual(new Size(20, 50), part.Size);
				Assert.AreEqual(Color.Lime.ToArgb(), part.GetPixel(5, 5).ToArgb());
			}
			using (Bitmap part = new Bitmap(Path.Combine(output, "part_1_1_30_30_b.png")))
				Assert.AreEqual(Color.Red.ToArgb(), part.GetPixel(5, 5).ToArgb());

			string sequenced = Directory.CreateDirectory(Path.Combine(k.Folder, "seq")).FullName;
			k.Modal(delegate { k.Click("exportSelectedRectanglesToolStripMenuItem"); }, Export(sequenced, "${FILENAME}-${SEQ}", "jpeg"));
			// The wildcard expects ${SEQ} as eight digits, so the three files end -00000001 to
			// -00000003.
			Assert.AreEqual(3, Directory.GetFiles(sequenced, "*-0000000?.jpeg").Length);
		}

		[Test]
		public void ExportTheImagesWithTheRegionsFilled()
		{
			k.OpenFolder();
			k.Drag(10, 10, 60, 40);
			string output = Directory.CreateDirectory(Path.Combine(k.Folder, "out")).FullName;
			k.Modal(delegate { k.Click("exportUnselectedRegionToolStripMenuItem"); }, Export(output, null, "bmp"));
			// The other export saves the whole image with its regions filled in Magenta, named
			// neg_, the file name and an eight-digit sequence.
			CollectionAssert.AreEqual(new string[] { "neg_a_00000001.bmp" }, Array.ConvertAll(Directory.GetFiles(output), Path.GetFileName));
			using (Bitmap neg = new Bitmap(Path.Combine(output, "neg_a_00000001.bmp")))
			{
				Assert.AreEqual(Color.Magenta.ToArgb(), neg.GetPixel(30, 30).ToArgb());
				Assert.AreEqual(Color.Lime.ToArgb(), neg.GetPixel(100, 100).ToArgb());
			}
		}

		[Test]
		public void ExportRefusesANameThatIsNotUniqueOrAMissingFolder()
		{
			k.OpenFolder();
			k.Drag(10, 10, 60, 40);
			string output = Directory.CreateDirectory(Path.Combine(k.Folder, "out")).FullName;
			// part_${X}_${Y} leaves out width and height, so two regions could share a name; the
			// second case names a folder that does not exist.
			foreach (string[] bad in new string[][] { new string[] { output, "part_${X}_${Y}" }, new string[] { output + "/missing", "${SEQ}" } })
			{
				Action<Form> export = Export(bad[0], bad[1], "png");
				// Pressing OK is expected to open an Error dialog, which Modal answers while this
				// answer is still inside PerformClick; the answer then cancels the export dialog,
				// so no file is written.
				CollectionAssert.AreEqual(new string[] { "Posi Export", "Error" }, k.Modal(delegate { k.Click("exportSelectedRectanglesToolStripMenuItem"); },
					delegate(Form f) { export(f); f.DialogResult = DialogResult.Cancel; }, Knife.Ok));
			}
			Assert.AreEqual(0, Directory.GetFiles(output).Length);
		}

		[Test]
		public void AboutShowsTheNameAndVersion()
		{
			string text = null;
			k.Modal(delegate { k.Click("aboutMenuItem"); }, delegate(Form f) { text = f.Controls[0].Text; Knife.Ok(f); });
			// The version comes from AssemblyVersion, so this string must change with it.
			Assert.AreEqual("ImageKnife 1.0.0.0", text);
		}

		[Test]
		public void ExitClosesTheWindow()
		{
			// Exit is expected to close and dispose the window, and Knife.Dispose then skips
			// closing it.
			k.Click("exitMenuItem");
			Assert.IsTrue(k.Form.IsDisposed);
		}
	}
}
