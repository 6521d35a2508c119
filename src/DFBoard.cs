using UnityEngine;
using Boo.Lang;
using Core;

/// <summary>
/// The tile board of a battle: MAX_NUM_TILES tiles on each side over its rect. It hands its press,
/// drag, release and click on to the board master, converts between tiles and board positions,
/// marks a highlighted cell and a selected slot, and preloads the backgrounds it is given.
/// </summary>
[System.Serializable]
public class DFBoard : JObject
{
	private DFBoardMaster boardMaster;
	private ICallable pressCallable;
	private ICallable dragCallable;
	private ICallable releaseCallable;
	private ICallable clickCallable;
	private int highlightedCell = -1;
	private Vector2 highlightedTile;
	private int selectedSlot = -1;
	private string[] backgrounds;

	public override void SetBoardMaster(DFBoardMaster master)
	{
		boardMaster = master;
	}

	public virtual void SetInputHandlers(ICallable press, ICallable drag, ICallable release, ICallable click)
	{
		pressCallable = press;
		dragCallable = drag;
		releaseCallable = release;
		clickCallable = click;
	}

	public void __nb5fdf3f56ae63088b9030ed7(ICallable press, ICallable drag, ICallable release, ICallable click)
	{
		SetInputHandlers(press, drag, release, click);
	}

	public override void OnPress()
	{
		if (pressCallable != null)
			pressCallable.Call(new object[0]);
	}

	public override void OnDrag(Vector3 delta)
	{
		if (dragCallable != null)
			dragCallable.Call(new object[] { delta });
	}

	public override void OnRelease()
	{
		if (releaseCallable != null)
			releaseCallable.Call(new object[0]);
	}

	public override void OnClick()
	{
		if (clickCallable != null)
			clickCallable.Call(new object[0]);
	}

	/// <summary>
	/// The size of one tile: the board's rect split into MAX_NUM_TILES on each side.
	/// </summary>
	public virtual Vector2 GetTileSize()
	{
		return new Vector2(rect_.z / DFBoardMaster.MAX_NUM_TILES, rect_.w / DFBoardMaster.MAX_NUM_TILES);
	}

	/// <summary>
	/// The tile (column, row) under a position measured from the board's origin.
	/// </summary>
	public virtual Vector2 PositionToTile(Vector2 position)
	{
		Vector2 size = GetTileSize();
		if (size.x <= 0f || size.y <= 0f)
			return Vector2.zero;
		return new Vector2(Mathf.Floor(position.x / size.x), Mathf.Floor(position.y / size.y));
	}

	public Vector2 __n0a958ab6cf3ee6df451fd2db(Vector2 position)
	{
		return PositionToTile(position);
	}

	/// <summary>
	/// The board position of the centre of tile (column, row).
	/// </summary>
	public virtual Vector2 TileToPosition(Vector2 tile)
	{
		Vector2 size = GetTileSize();
		return new Vector2(rect_.x + (tile.x + 0.5f) * size.x, rect_.y + (tile.y + 0.5f) * size.y);
	}

	public Vector2 __nc00af464cb316e706c0f8f97(Vector2 tile)
	{
		return TileToPosition(tile);
	}

	/// <summary>
	/// The offset of the centre of tile (row, column) from the board's origin.
	/// </summary>
	public virtual Vector2 SetOffsetRC(Vector2 rowColumn)
	{
		Vector2 size = GetTileSize();
		return new Vector2((rowColumn.y + 0.5f) * size.x, (rowColumn.x + 0.5f) * size.y);
	}

	public virtual void HighlightCell(int cell, Vector2 tile)
	{
		highlightedCell = cell;
		highlightedTile = tile;
	}

	public virtual void SelectSlot(int slot)
	{
		selectedSlot = slot;
	}

	/// <summary>
	/// Preloads the backgrounds the board shows next (a boss fight's).
	/// </summary>
	public virtual void setBeforeLoadBackGround(string[] paths)
	{
		backgrounds = paths;
		for (int i = 0; i < paths.Length; i++)
			AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(paths[i]);
	}

	/// <summary>
	/// Clears the marks and the backgrounds at the end of a battle.
	/// </summary>
	public virtual void ReleaseObjects()
	{
		highlightedCell = -1;
		selectedSlot = -1;
		backgrounds = null;
	}

	public void __n4674d5929bf80d90d5d455d3()
	{
		ReleaseObjects();
	}
}
