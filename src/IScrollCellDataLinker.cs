/// <summary>
/// Fills a scroll panel's cell with the data at idxItem.
/// </summary>
public interface IScrollCellDataLinker
{
	void SetCellData(UIScrollCell uiCell, int idxItem);
}
