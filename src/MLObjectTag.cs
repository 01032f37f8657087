/*
 * A component holding one ObjectData record and the static functions that keep such records in a
 * CSV table under the project's data folder. LoadData reads the whole table into a dictionary
 * keyed by PID, RefreshData and RemoveThisObjectData edit that dictionary, and SaveData rewrites
 * the whole file. AddObjectTag picks the component subclass from the record's type. In play mode
 * each tag registers itself with MLObjectTagManager on Awake, and every getter first checks that
 * the record is complete.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

[ExecuteInEditMode]
public class MLObjectTag : MLTag 
{
    /// <summary>
    /// Appended to Application.dataPath to form the table's directory.
    /// </summary>
    const string strFilePath = "/00_Resource_RawData/Resource/Tables/";
    const string strFileName = "ObjectManage_Table";

	public enum ETAG_OBJECT_TYPE : byte
	{
		BUTTON,
		ROOT
	}

    [System.Serializable]
    public class ObjectData
    {
        public int          iPID;
		public ETAG_OBJECT_TYPE objectType;
        public string       strLabel;
        public string       strObjectName;
        public string       strCreateDate;
        public string       strDescription;
        public Vector2      rectSize;

        public ObjectData()
        {

        }

        public void SetObjectData(int pid, ETAG_OBJECT_TYPE type, string label, string objectName, string date, string description, Vector2 size)
        {
            iPID = pid;
            strLabel = label;
            strObjectName = objectName;
            strCreateDate = date;
            strDescription = description;
            rectSize = size;
            objectType = type;
        }

        public string GetDataToString()
        {
            // Column order matches the header in SaveData and the read order in LoadData, with the
            // type as its byte value and the size split into two numbers; for example pid 3,
            // BUTTON, size (120,40) yields "3,0,label,name,date,120,40,description".
            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7}", iPID, (byte)objectType, strLabel, strObjectName, strCreateDate, rectSize.x, rectSize.y, strDescription);
        }
    }

    [SerializeField][HideInInspector]
    protected ObjectData _data;

    public ObjectData mData
    {
        get
        {
            return _data;
        }
    }

    void Awake()
    {
        // Awake also runs in the editor because of ExecuteInEditMode, so registration is limited
        // to play mode.
        if (Application.isPlaying)
        {
            MonoSingleton<MLObjectTagManager>.instance.InsertObjectTag(this);
        }
    }

    public void SetData(ObjectData data)
    {
        _data = data;
    }

    public static void RemoveThisObjectData(int PID)
    {
        Dictionary<int, ObjectData> dic = new Dictionary<int, ObjectData>();
        // When the file is missing or a row fails to parse, nothing is written, so the existing
        // file is kept as it is.
        if (false == LoadData(ref dic))
            return;
        // Removing an absent PID changes nothing, but the file is still rewritten.
        dic.Remove(PID);
        SaveData(ref dic);
        Debug.Log(string.Format("Remove object data : pid {0}", PID));
    }

    public static void RefreshData(ObjectData data)
    {
        Dictionary<int, ObjectData> dic = new Dictionary<int, ObjectData>();
        if (false == LoadData(ref dic))
            return;

        // Only updates records already in the table; a PID that is not present is ignored and
        // nothing is saved.
        if (dic.ContainsKey(data.iPID))
        {
            dic[data.iPID] = data;
            SaveData(ref dic);
            Debug.Log(string.Format("Refresh object data : pid {0}", data.iPID));
        }
    }

    public void CheckExistData()
    {
        // All four strings must be non-null; an empty string passes this check.
        if (null == _data || null == _data.strObjectName || null == _data.strCreateDate || null == _data.strDescription || null == _data.strLabel)
        {
            Debug.LogError("MLObjectTag error : This MLObjectTag do not have ObjectData.");
            // Removes this component immediately.
            DestroyImmediate(this);
            return;
        }
    }

    public int GetPID()
    {
        CheckExistData();
        return _data.iPID;
    }

	public ETAG_OBJECT_TYPE GetObjectType()
    {
        CheckExistData();
		return _data.objectType;
    }

    public string GetLabel()
    {
        CheckExistData();
        return _data.strLabel;
    }

    public string GetObjectName()
    {
        CheckExistData();
        return _data.strObjectName;
    }

    public string GetDescription()
    {
        CheckExistData();
        return _data.strDescription;
    }

    public override Vector2 GetSize()
    {
        CheckExistData();
        return _data.rectSize;
    }

    public static void AddObjectTag(GameObject go, ObjectData data)
    {
		// The default branch handles byte values outside the two named types, which LoadData can
		// produce by casting any parsed byte.
		switch (data.objectType)
		{
		case ETAG_OBJECT_TYPE.BUTTON :
			{
				MLButtonTag tag = go.AddComponent<MLButtonTag>();
				tag.SetData(data);
				break;
			}

		case ETAG_OBJECT_TYPE.ROOT :
			{
				MLRootTag tag = go.AddComponent<MLRootTag>();
				tag.SetData(data);
				break;
			}

		default :
			{
				MLObjectTag tag = go.AddComponent<MLObjectTag>();
				tag.SetData(data);
				break;
			}
		}
    }

    /// <summary>
    /// With a BoxCollider, the result is the collider size with its height grown by the absolute
    /// center y offset; for example size (100,50) with center y -10 gives (100,60). Otherwise it
    /// returns the size of the largest widget under trans.
    /// </summary>
    public static Vector2 FindSize(Transform trans)
    {
        BoxCollider box = trans.GetComponent<BoxCollider>();

        if (null != box)
        {
            Vector2 size = box.size;
            if (box.center.y > 0)
            {
                size.y += box.center.y;
            }
            else
            {
                size.y -= box.center.y;
            }

            return size;
        }

        // Includes trans itself but skips inactive children; with no widgets the result stays
        // Vector2.zero.
        UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();

        Vector2 sizeMax = Vector2.zero;

        for (int i = 0; i < widgets.Length; i++)
        {
            // A widget replaces the current maximum only when it is larger in both width and
            // height; for widgets (100,50), (200,30), (150,80) the second is skipped and the
            // result is (150,80).
            if (sizeMax.x < widgets[i].localSize.x)
            {
                if (sizeMax.y < widgets[i].localSize.y)
                {
                    sizeMax = widgets[i].localSize;
                }
            }
        }

        return sizeMax;
    }

    public static void SaveData(ref Dictionary<int, ObjectData> dic)
    {
        string strHeader = "Object_PID,object_Type,tag,object_name,create_date,width,height,description";
        string tableFilePath = Application.dataPath + strFilePath;
        string tableFileName = tableFilePath + strFileName + ".csv";
        // FileMode.Create truncates any existing file, so the dictionary fully replaces the table.
        FileStream fileStreamTable = new FileStream(tableFileName, FileMode.Create);
        StreamWriter wirterTable = new StreamWriter(fileStreamTable, Encoding.UTF8);
        wirterTable.WriteLine(strHeader);

        Dictionary<int, ObjectData>.Enumerator Itr = dic.GetEnumerator();

        while (Itr.MoveNext())
        {
            wirterTable.WriteLine(Itr.Current.Value.GetDataToString());
        }

        wirterTable.Close();
        fileStreamTable.Close();
        wirterTable.Dispose();
        fileStreamTable.Dispose();
    }

    public static bool LoadData(ref Dictionary<int, ObjectData> dic)
    {
        // The ref parameter is replaced with a fresh dictionary, so the caller's earlier contents
        // are discarded even when the load fails.
        dic = new Dictionary<int, ObjectData>();
        string path = Application.dataPath + strFilePath;
        string name = path + strFileName + ".csv";

        if (File.Exists(name))
        {
            string s = File.ReadAllText(name, Encoding.UTF8);
            string[,] grid = CSVReader.SplitCsvGrid(s);
            // The grid is indexed [column, row]; row 0 is the header, and rows 1 through the upper
            // bound minus one are read.
            int iRow = grid.GetUpperBound(1);

            for (int y = 1; y < iRow; ++y)
            {
                int x = 0;

                // A row with an empty first cell is skipped rather than failing the load.
                if (null == grid[x, y])
                    continue;//빈 PID는 넘어가고..

                int pid = 0;

                // An unparsable PID or type aborts the whole load, returning false with a partly
                // filled dictionary.
                if(false == int.TryParse(grid[x++, y], out pid))
                {
                    Debug.LogError("ObjectManageTool error : LoadData Failed");
                    return false;
                }

                byte type = 0;
                if(false == byte.TryParse(grid[x++, y], out type))
                {
                    Debug.LogError("ObjectManageTool error : LoadData Failed");
                    return false;
                }

                string label = grid[x++, y];
                string objectName = grid[x++, y];
                string date = grid[x++, y];

                // Convert.ToSingle throws a FormatException on non-numeric text instead of
                // returning false like the checks above.
                float width = System.Convert.ToSingle(grid[x++, y]);
                float height = System.Convert.ToSingle(grid[x++, y]);
                Vector2 size = new Vector2(width, height);
                string strDescript = grid[x++, y];

                ObjectData data = new ObjectData();
                data.SetObjectData(pid, (ETAG_OBJECT_TYPE)type, label, objectName, date, strDescript, size);

                // Dictionary.Add throws if the same PID appears on two rows.
                dic.Add(pid, data);
            }

            return true;
        }

        // A missing file returns false with an empty dictionary.
        return false;
    }

    /// <summary>
    /// Returns the key of the last entry in enumeration order, or 0 for an empty dictionary.
    /// </summary>
    public static int GetLastPID(ref Dictionary<int, ObjectData> dic)
    {
        int iLastPID = 0;

        Dictionary<int, ObjectData>.Enumerator Itr = dic.GetEnumerator();

        while (Itr.MoveNext())
        {
            iLastPID = Itr.Current.Key;
        }

        return iLastPID;
    }
}
