/// <summary>
/// A table store: loaded before the rest (Preload_Init), loaded (Data_Init) and released.
/// </summary>
public interface IDataInfo
{
	void Preload_Init();
	void Data_Init();
	void Data_Release();
}
