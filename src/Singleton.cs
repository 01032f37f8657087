/// <summary>
/// Holds one eagerly created instance per type; Init runs on every construction.
/// </summary>
public class Singleton<T> where T : class, new()
{
	public static readonly T instance = new T();
	
	public Singleton()
	{
		Init();
	}
	
	public virtual void Init()
	{
	}   
}
