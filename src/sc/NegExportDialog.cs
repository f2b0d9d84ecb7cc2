/*
 * Produces a masked copy of each image that has regions: every rectangle is filled with the file's
 * rectangle colour and the result is saved under a name built from the dialog's template. The
 * default template numbers the outputs with ${SEQ}, and progress is reported once per image as a
 * share of getSelectedFileCount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace SC
{
    public class NegExportDialog : ExportDialog
    {
        public NegExportDialog(IKTFile iktFile)
            : base(iktFile)
        {
        }

        protected override void initialize()
        {
            filenameFormat.Text = "neg_${FILENAME}_${SEQ}";
            Text = "Nega Export";
        }

        protected override bool work(String directory, String fileFormat, String ext)
        {
            Dictionary<String, List<Rectangle>>.Enumerator enumerator = this.iktFile.getEnumerator();
            Brush brush = new SolidBrush(this.iktFile.rectangleColor);
            long totalFileCount = this.iktFile.getSelectedFileCount();
            long sequence = 0;
            long count = 0;
            while (enumerator.MoveNext())
            {
                Rectangle r = Rectangle.Empty;
                KeyValuePair<String, List<Rectangle>> pair = enumerator.Current;
                String fileName = pair.Key;
                List<Rectangle> rectList = enumerator.Current.Value;
                List<Rectangle>.Enumerator rectEnumerator = rectList.GetEnumerator();
                // Copying to a new Bitmap gives a drawable image, since Graphics.FromImage throws
                // on indexed pixel formats.
                Image srcImage = Image.FromFile(System.IO.Path.Combine(iktFile.directory, fileName));
                Image bmpImage = new Bitmap(srcImage);
                Graphics g = Graphics.FromImage(bmpImage);
                while (rectEnumerator.MoveNext())
                {
                    // r keeps the last rectangle after the loop, so ${X}, ${Y}, ${W} and ${H} name
                    // only that one; an empty list leaves Rectangle.Empty, all zeros.
                    r = rectEnumerator.Current;
                    g.FillRectangle(brush, r);
                }
                bmpImage.Save(Path.Combine(directory, makeFileName(fileFormat, Path.GetFileNameWithoutExtension(fileName), r.X, r.Y, r.Width, r.Height, ++sequence, ext)), getFormat(ext));
                g.Dispose();
                bmpImage.Dispose();
                srcImage.Dispose();
                // Cancellation is checked only after an image is saved, so the current file is
                // always finished.
                if (exportWorker.CancellationPending)
                {
                    brush.Dispose();
                    return false;
                }
                else
                {
                    count++;
                    // With 8 files, the third gives 3 / 8 * 100 = 37.5, truncated to 37.
                    exportWorker.ReportProgress((int)((double)count / totalFileCount * 100));
                }
            }
            brush.Dispose();
            return true;
        }
    }
}
