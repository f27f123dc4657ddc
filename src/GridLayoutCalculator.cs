using UnityEngine;

public class GridLayoutCalculator : ILayoutCalculator
{
	private int columnCount = 3;

	private int startY = -130;

	private int rowHeight = 235;

	private int columnWidth = 230;

	private int startX = -230;

	private Vector2 contentOffset;

	public int GetContentBottom(int itemCount)
	{
		int rowCount = Mathf.CeilToInt((float)itemCount / (float)columnCount);
		// Adds half a row below the last one, 117 after integer division.
		return startY - rowHeight * rowCount - rowHeight / 2;
	}

	public Vector2 GetItemPosition(int index)
	{
		// The first row already sits one row below startY; index 3 gives y = -130 - 2*235 = -600.
		int y = startY - Mathf.CeilToInt((float)(index + 1) / (float)columnCount) * rowHeight;
		int x = startX + index % columnCount * columnWidth;
		return new Vector2((float)x, (float)y);
	}

	public Vector2 GetContentOffset()
	{
		return contentOffset;
	}

	/// <summary>
	/// Reads columns, top, row height, column width, left x and tile size, in that order. The top
	/// is stored negated, as startY counts downwards.
	/// </summary>
	public void SetSlotLayout(object[] layout)
	{
		columnCount = (int)layout[0];
		startY = -(int)layout[1];
		rowHeight = (int)layout[2];
		columnWidth = (int)layout[3];
		startX = (int)layout[4];
		contentOffset = (Vector2)layout[5];
	}
}
