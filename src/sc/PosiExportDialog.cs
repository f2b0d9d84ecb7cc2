/*
 * Export dialog that saves every marked rectangle of every image in the project as a file of its
 * own. The base class supplies the form, the file-name pattern box, makeFileName, getFormat and
 * exportWorker. This class sets its default pattern and caption in initialize, and does the
 * cutting in work, which reports progress and returns false when cancelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace SC
{
    public class PosiExportDialog : ExportDialog
    {
        public PosiExportDialog(IKTFile iktFile)
            : base(iktFile)
        {
        }

        protected override void initialize()
        {
            // The default pattern contains ${X}, ${Y}, ${W} and ${H}, so it passes the uniqueness
            // check.
            filenameFormat.Text = "part_${X}_${Y}_${W}_${H}_${FILENAME}";
            Text = "Posi Export";
        }

        protected override bool work(String directory, String fileFormat, String ext)
        {
            Dictionary<String, List<Rectangle>>.Enumerator enumerator = this.iktFile.getEnumerator();
            // A second enumerator over the same dictionary counts all rectangles first, so
            // progress can be given as a share of the whole export.
            Dictionary<String, List<Rectangle>>.Enumerator counter = this.iktFile.getEnumerator();
            long totalScrapCount = 0;
            while (counter.MoveNext())
            {
                totalScrapCount += counter.Current.Value.Count;
            }
            long sequence = 0;
            while (enumerator.MoveNext())
            {
                String fileName = enumerator.Current.Key;
                Image srcImage = Image.FromFile(Path.Combine(iktFile.directory, fileName));
                Image bmpImage = new Bitmap(srcImage);
                foreach (Rectangle r in enumerator.Current.Value)
                {
                    // Each rectangle is cut out into an image of its own size, as
                    // IKTFile.exportImage does.
                    Image bmp = new Bitmap(r.Width, r.Height);
                    Graphics g = Graphics.FromImage(bmp);
                    g.DrawImage(bmpImage, 0, 0, r, GraphicsUnit.Pixel);
                    // sequence is raised before use, so the first file gets 1 and numbering runs
                    // on across images rather than restarting per image.
                    bmp.Save(Path.Combine(directory, makeFileName(fileFormat, Path.GetFileNameWithoutExtension(fileName), r.X, r.Y, r.Width, r.Height, ++sequence, ext)), getFormat(ext));
                    g.Dispose();
                    bmp.Dispose();
                    // Cancellation is checked only after a file is saved, so the rectangle in hand
                    // is still written; both source images are released before leaving.
                    if (exportWorker.CancellationPending)
                    {
                        bmpImage.Dispose();
                        srcImage.Dispose();
                        return false;
                    }
                    // Progress is done over total times 100: after the 2nd of 3 rectangles,
                    // 2/3*100 gives 66. With no rectangles at all this line is never reached, so
                    // there is no division by zero.
                    exportWorker.ReportProgress((int)((double)sequence / totalScrapCount * 100));
                }
                bmpImage.Dispose();
                srcImage.Dispose();
            }
            return true;
        }
    }
}
