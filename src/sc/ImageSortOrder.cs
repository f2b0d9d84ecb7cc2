/*
 * Selects which FileInfo property FileInfoCompare sorts images by.
 */
namespace SC
{
	public enum ImageSortOrder 
	{
		FILENAME = 0,
		LASTMODTIME = 1,
	}
}
