/*
 * Holds what the info classes share. Subclasses override the two init hooks, must implement
 * Data_Release, and load their tables through LoadFile. LoadFile reads a text asset under Tables/
 * and deserializes its bytes with BinaryFormatter into the requested type.
 */
using System.Linq.Expressions;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
/// <summary>
/// Info_Type, 파일 Load 등의 인포 클래스에서 공용적으로 사용하는 클래스
/// </summary>
public abstract class InfoType : ScriptableObject, IDataInfo
{
	protected const string inputExtension = ".xlsx";
	const string outputExtension = ".bytes";

	public virtual void Preload_Init() { }
	public virtual void Data_Init() { }
	public abstract void Data_Release();

	protected TData LoadFile<TData>(string fileName)
	{
		string filePath = string.Format("Tables/{0}", fileName);
		TextAsset textAsset = SR_Global.Resource_LoadText(filePath);
		// A missing asset logs the path and returns default(TData), which is null for reference
		// types, so callers get no table rather than an exception.
		if (textAsset == null)
		{
			Debug.LogErrorFormat("[Info::LoadFile]: {0}.bytes is Null!\npath: {1}.bytes", fileName, filePath);
			return default(TData);
		}

		Stream stream = new MemoryStream(textAsset.bytes);
		BinaryFormatter formatter = new BinaryFormatter();
		TData returnValue = (TData)formatter.Deserialize(stream);
		stream.Close();
		return returnValue;
	}
}
