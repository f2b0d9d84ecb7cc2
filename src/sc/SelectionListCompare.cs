/*
 * Orders list view items by the Rectangle in each Tag, comparing X, then Y, Width and Height, and
 * orders FileInfo objects by name or last write time as chosen by an ImageSortOrder.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SC
{
	class SelectionListCompare : IComparer
	{		
		public SelectionListCompare()
		{
		}

		public Int32 Compare(Object lhs, Object rhs)
		{
			// Each item's Tag must hold a Rectangle, else the unboxing cast throws.
			Rectangle rect1 = (Rectangle)((ListViewItem)lhs).Tag;
			Rectangle rect2 = (Rectangle)((ListViewItem)rhs).Tag;

			if (rect1.X != rect2.X) return (rect1.X - rect2.X);
			if (rect1.Y != rect2.Y) return (rect1.Y - rect2.Y);
			if (rect1.Width != rect2.Width) return (rect1.Width - rect2.Width);
			if (rect1.Height != rect2.Height) return (rect1.Height - rect2.Height);
			return 0;
		}
	}
	// FileInfoクラスの比較を定義します。
	class FileInfoCompare : System.Collections.Generic.IComparer<System.IO.FileInfo>
	{
		//ソート順列挙型
		protected ImageSortOrder m_sortOrder;

		public FileInfoCompare(ImageSortOrder order)
		{
			m_sortOrder = order;
		}

		public int Compare(System.IO.FileInfo x, System.IO.FileInfo y)
		{
			switch(m_sortOrder)
			{
				case ImageSortOrder.FILENAME://ファイル名
					return x.Name.CompareTo(y.Name);

				case ImageSortOrder.LASTMODTIME://更新日時
					return x.LastWriteTime.CompareTo(y.LastWriteTime);
				default:
					break;
			}
			// Unlisted order values make every pair compare equal.
			return 0;
		}
	}	
}
