/*
 * Holds two helpers: a radio-style checker for a set of menu items, and the project model that
 * maps each image file name in a working directory to its list of rectangles. The model
 * round-trips itself through an XML file with an IKT root, an Application element of settings and
 * one Region element per file; load clears state first and save rebuilds the whole document.
 * Export methods walk the same map, either cropping each rectangle into its own file or whitening
 * the rectangles in a copy of the image, and NegExportDialog reads it through getEnumerator and
 * getSelectedFileCount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;

namespace SC
{
    /// <summary>
    /// Keeps at most one of a fixed set of menu items checked, like radio buttons.
    /// </summary>
    public class MenuRadioManager
    {
        protected ToolStripMenuItem[] items = null;

        public MenuRadioManager(ToolStripMenuItem[] items, ToolStripMenuItem defaultSelection)
        {
            this.items = items;
            set(defaultSelection);
        }

        /// <summary>
        /// Checks only the item equal to selection; a null or foreign selection leaves every item
        /// unchecked.
        /// </summary>
        public void set(ToolStripMenuItem selection)
        {
            foreach (ToolStripMenuItem item in this.items)
            {
                if (item == selection)
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                }
            }
        }
        public void clear()
        {
            foreach (ToolStripMenuItem item in this.items)
            {
                item.Checked = false;
            }
        }
        /// <summary>
        /// Returns the first checked item, or null when none is.
        /// </summary>
        public ToolStripMenuItem getSelection()
        {
            foreach (ToolStripMenuItem item in this.items)
            {
                if (item.Checked)
                {
                    return item;
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Rectangles live in scrapDictionary keyed by file name relative to directory; the XML
    /// document serves only as a buffer for load and save.
    /// </summary>
    public class IKTFile{

        protected String workingDirectory = null;
        protected String currentFileName = null;
        public String directory{
            get{
                return this.workingDirectory;
            }
            set{
                this.workingDirectory = value;
            }
        }
        public String fileName{
            get{
                return this.currentFileName;
            }
            set{
                this.currentFileName = value;
            }
        }
        protected XmlDocument xmlDocument = new XmlDocument();
        /// <summary>
        /// After removeScrapData a key always has at least one rectangle, but clearScrapData can
        /// leave a key with an empty list.
        /// </summary>
        protected Dictionary<String, List<Rectangle>> scrapDictionary = new Dictionary<String, List<Rectangle>>();
        public ImageSortOrder sortOrder;
        public bool isFillImage = false;
        public bool isBgEnabled = false;
        /// <summary>
        /// Stored and saved as raw text; nothing here parses it.
        /// </summary>
        public String whRate;

        public Color rectangleColor;

        public IKTFile()
        {
        }

        public IKTFile(String fileName)
        {
            load(fileName);
        }

        public void clear()
        {
            this.xmlDocument.RemoveAll();
            this.scrapDictionary.Clear();
        }

        public bool tryGetScrapList(String fileName, out List<Rectangle> scrapList)
        {
            // On a miss, scrapList is null and the result false.
            return scrapDictionary.TryGetValue(fileName, out scrapList);
        }

        public void addScrapData(String fileName, Rectangle rect)
        {
            List<Rectangle> list = null;
            // The first rectangle for a file creates its list; duplicates are kept, so the same
            // rectangle can appear twice.
            if (this.scrapDictionary.TryGetValue(fileName, out list))
            {
                list.Add(rect);
            }
            else
            {
                list = new List<Rectangle>();
                list.Add(rect);
                scrapDictionary.Add(fileName, list);
            }
        }
        public void removeScrapData(String fileName, Rectangle rect)
        {
            List<Rectangle> list = null;
            if (scrapDictionary.TryGetValue(fileName, out list))
            {
                // List.Remove drops only the first equal rectangle, and an emptied list removes
                // the key so getSelectedFileCount no longer counts the file.
                list.Remove(rect);
                if (list.Count == 0)
                {
                    scrapDictionary.Remove(fileName);
                }
            }
        }
        public void clearScrapData(String fileName)
        {
            List<Rectangle> list = null;
            if (scrapDictionary.TryGetValue(fileName, out list))
            {
                // The key stays, so the file is still counted and still enumerated by the exports,
                // which then save it with no change.
                list.Clear();
            }
        }

        public void load(String fileName)
        {
            // Existing regions are cleared first, so load replaces rather than merges.
            this.clear();
            // Load file.
            this.xmlDocument.XmlResolver = null;
            // With the resolver cleared, Load does not fetch external DTDs or entities.
            this.xmlDocument.Load(fileName);
            // Read app's properties.
            {
                // Each setting element must exist: SelectSingleNode returns null for a missing one
                // and the InnerText access then throws.
                this.workingDirectory = this.xmlDocument.SelectSingleNode("IKT/Application/Directory").InnerText.Trim();
                this.currentFileName = this.xmlDocument.SelectSingleNode("IKT/Application/CurrentFileName").InnerText.Trim();
                this.isFillImage = Boolean.Parse(this.xmlDocument.SelectSingleNode("IKT/Application/Fill").InnerText.Trim());
                this.isBgEnabled = Boolean.Parse(this.xmlDocument.SelectSingleNode("IKT/Application/Background").InnerText.Trim());
                this.whRate = this.xmlDocument.SelectSingleNode("IKT/Application/RectangleRate").InnerText.Trim();
                // The colour is parsed as hex ARGB, matching save: opaque red is ToArgb -65536,
                // written "ffff0000" and read back to -65536.
                this.rectangleColor = Color.FromArgb(Convert.ToInt32(this.xmlDocument.SelectSingleNode("IKT/Application/RectangleColor").InnerText.Trim(), 16));
                {
                    String sortOrder = this.xmlDocument.SelectSingleNode("IKT/Application/SortOrder").InnerText.Trim();
                    // Any text other than the FILENAME name, including a misspelling, falls back
                    // to LASTMODTIME.
                    if( sortOrder.Equals( ImageSortOrder.FILENAME.ToString() )) {
                        this.sortOrder = ImageSortOrder.FILENAME;
                    }else{
                        this.sortOrder = ImageSortOrder.LASTMODTIME;
                    }
                }
            }
            // Read region's properties.
            {
                XmlNodeList regionList = this.xmlDocument.SelectNodes("IKT/Region");
                for (int i = 0; i < regionList.Count; i++)
                {
                    XmlNode region = regionList.Item(i);
                    String regionFileName = region.SelectSingleNode("FileName").InnerText.Trim();
                    XmlNodeList rectList = region.SelectNodes("Rectangle");
                    for (int j = 0; j < rectList.Count; j++)
                    {
                        XmlNode rect = rectList.Item(j);
                        // Convert.ToInt32 throws on non-numeric text, leaving the regions read so
                        // far in the map.
                        int x = Convert.ToInt32(rect.SelectSingleNode("X").InnerText.Trim()),
                            y = Convert.ToInt32(rect.SelectSingleNode("Y").InnerText.Trim()),
                            width = Convert.ToInt32(rect.SelectSingleNode("Width").InnerText.Trim()),
                            height = Convert.ToInt32(rect.SelectSingleNode("Height").InnerText.Trim());
                        // Going through addScrapData merges several Region elements with the same
                        // FileName into one list.
                        this.addScrapData(regionFileName, new Rectangle(x, y, width, height));
                    }
                }
            }
        }

        public void save(String fileName)
        {
            // The whole document is rebuilt from fields, so anything loaded that save does not
            // write is dropped.
            this.xmlDocument.RemoveAll();
            // Create elements.
            XmlNode ikt = xmlDocument.CreateElement("IKT");
            XmlNode application = xmlDocument.CreateElement("Application");
            XmlNode xmlDirectory = xmlDocument.CreateElement("Directory");
            XmlNode xmlCurrentFileName = xmlDocument.CreateElement("CurrentFileName");
            XmlNode xmlIsFillImage = xmlDocument.CreateElement("Fill");
            XmlNode xmlIsBgEnabled = xmlDocument.CreateElement("Background");
            XmlNode xmlWHRate = xmlDocument.CreateElement("RectangleRate");
            XmlNode xmlRectColor = xmlDocument.CreateElement("RectangleColor");
            XmlNode xmlSortOrder = xmlDocument.CreateElement("SortOrder");

            // Store text to element.
            xmlDirectory.InnerText = this.workingDirectory;
            xmlCurrentFileName.InnerText = this.currentFileName;
            xmlIsFillImage.InnerText = this.isFillImage.ToString();
            xmlIsBgEnabled.InnerText = this.isBgEnabled.ToString();
            xmlWHRate.InnerText = this.whRate;
            xmlRectColor.InnerText = Convert.ToString(this.rectangleColor.ToArgb(), 16);
            xmlSortOrder.InnerText = this.sortOrder.ToString();

            // Append element.
            application.AppendChild(xmlDirectory);
            application.AppendChild(xmlCurrentFileName);
            application.AppendChild(xmlIsFillImage);
            application.AppendChild(xmlIsBgEnabled);
            application.AppendChild(xmlWHRate);
            application.AppendChild(xmlRectColor);
            application.AppendChild(xmlSortOrder);
            ikt.AppendChild(application);

            // Append region data.
            Dictionary<String, List<Rectangle>>.Enumerator iterator = this.scrapDictionary.GetEnumerator();
            // Regions follow the dictionary's enumeration order, with one Region per key even when
            // its list is empty.
            while (iterator.MoveNext())
            {
                XmlNode regionNode = xmlDocument.CreateElement("Region");
                {
                    XmlNode fileNameNode = xmlDocument.CreateElement("FileName");
                    fileNameNode.InnerText = iterator.Current.Key;
                    regionNode.AppendChild(fileNameNode);
                }

                List<Rectangle> rectList = iterator.Current.Value;
                List<Rectangle>.Enumerator rectIterator = rectList.GetEnumerator();
                while (rectIterator.MoveNext())
                {
                    XmlNode rectangleNode = xmlDocument.CreateElement("Rectangle");
                    XmlNode xmlX = xmlDocument.CreateElement("X");
                    XmlNode xmlY = xmlDocument.CreateElement("Y");
                    XmlNode xmlWidth = xmlDocument.CreateElement("Width");
                    XmlNode xmlHeight = xmlDocument.CreateElement("Height");
                    xmlX.InnerText = rectIterator.Current.X.ToString();
                    xmlY.InnerText = rectIterator.Current.Y.ToString();
                    xmlWidth.InnerText = rectIterator.Current.Width.ToString();
                    xmlHeight.InnerText = rectIterator.Current.Height.ToString();
                    rectangleNode.AppendChild(xmlX);
                    rectangleNode.AppendChild(xmlY);
                    rectangleNode.AppendChild(xmlWidth);
                    rectangleNode.AppendChild(xmlHeight);
                    regionNode.AppendChild(rectangleNode);
                }
                ikt.AppendChild(regionNode);
            }
            // Save file.
            xmlDocument.AppendChild(ikt);
            xmlDocument.Save(fileName);
        }
        /// <summary>
        /// Returns a struct enumerator over the live map; adding or removing keys while it is in
        /// use makes MoveNext throw InvalidOperationException.
        /// </summary>
        public Dictionary<String, List<Rectangle>>.Enumerator getEnumerator(){
            return this.scrapDictionary.GetEnumerator();
        }
        /// <summary>
        /// Counts keys, which NegExportDialog uses as the progress total.
        /// </summary>
        public int getSelectedFileCount()
        {
            return this.scrapDictionary.Count;
        }

        public void exportImage(String directoryName)
        {
            Dictionary<String, List<Rectangle>>.Enumerator iterator = this.scrapDictionary.GetEnumerator();
            while (iterator.MoveNext())
            {
                KeyValuePair<String, List<Rectangle>> pair = iterator.Current;
                String fileName = pair.Key;
                List<Rectangle> rectList = iterator.Current.Value;
                List<Rectangle>.Enumerator rectEnumerator = rectList.GetEnumerator();
                // Image.FromFile keeps the file open until srcImage is disposed at the end of each
                // pass.
                Image srcImage = Image.FromFile(workingDirectory + "\\" + fileName);
                Image bmpImage = new Bitmap(srcImage);
                while (rectEnumerator.MoveNext())
                {
                    Rectangle r = rectEnumerator.Current;
                    Image bmp = new Bitmap(r.Width, r.Height);
                    Graphics g = Graphics.FromImage(bmp);
                    // DrawImage copies source region r to the new bitmap's origin, so a 100x50
                    // rectangle at (20,30) becomes a 100x50 image saved as part_20_30_100_50_ plus
                    // the source name.
                    g.DrawImage(bmpImage, 0, 0, r, GraphicsUnit.Pixel);
                    // Saved in the source's format, which the name's extension keeps.
                    bmp.Save(String.Format("{0}\\part_{1}_{2}_{3}_{4}_{5}", directoryName, r.X, r.Y, r.Width, r.Height, fileName), srcImage.RawFormat);
                    g.Dispose();
                    bmp.Dispose();
                }
                bmpImage.Dispose();
                srcImage.Dispose();
            }
        }

        public void exportNegativeImage(String directoryName)
        {
            Dictionary<String, List<Rectangle>>.Enumerator iterator = this.scrapDictionary.GetEnumerator();
            Rectangle rect;
            // Unlike NegExportDialog, which uses rectangleColor, this always fills with white.
            Brush brush = new SolidBrush(Color.White);
            while (iterator.MoveNext())
            {
                KeyValuePair<String, List<Rectangle>> pair = iterator.Current;
                String fileName = pair.Key;
                List<Rectangle> rectList = iterator.Current.Value;
                List<Rectangle>.Enumerator rectEnumerator = rectList.GetEnumerator();
                Image srcImage = Image.FromFile(workingDirectory + "\\" + fileName);
                Image bmpImage = new Bitmap(srcImage);
                Graphics g = Graphics.FromImage(bmpImage);
                while (rectEnumerator.MoveNext())
                {
                    rect = rectEnumerator.Current;
                    g.FillRectangle(brush, rect);
                }
                // One output per image, named neg_ plus the source name, in the source's format.
                bmpImage.Save(String.Format("{0}\\neg_{1}", directoryName, fileName), srcImage.RawFormat);
                g.Dispose();
                bmpImage.Dispose();
                srcImage.Dispose();
            }
            brush.Dispose();
        }
    }
}
