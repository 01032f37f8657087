/*
 * Formats byte counts as readable sizes and moves objects to and from JSON files with LitJson.
 * Sizes use powers of 1024 and pick the largest unit the count reaches.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace ObvaTro
{
    public static class UtilFile
    {
        /// <summary>
        /// The unit sizes are 1024, 1024^2, 1024^3 and 1024^4 bytes.
        /// </summary>
        private static readonly float KILO_BYTE_SIZE = Mathf.Pow(2.0f, 10.0f);
        private static readonly float MEGA_BYTE_SIZE = Mathf.Pow(KILO_BYTE_SIZE, 2.0f);
        private static readonly double GIGA_BYTE_SIZE = Mathf.Pow(KILO_BYTE_SIZE, 3.0f);
        private static readonly double TERA_BYTE_SIZE = Mathf.Pow(KILO_BYTE_SIZE, 4.0f);

        /// <summary>
        /// For example, 1536 is below 1024^2, so it is divided by 1024 and "0.##" prints "1.5 KB".
        /// Trailing zeros are dropped, so 2048 gives "2 KB".
        /// </summary>
        public static string FileLengthToString(long fileLength)
        {
            string value;

            if (fileLength < KILO_BYTE_SIZE)
            {
                value = fileLength.ToString() + " Bytes";
            }
            else if (fileLength < MEGA_BYTE_SIZE)
            {
                value = string.Format("{0:0.##}", (fileLength / KILO_BYTE_SIZE)) + " KB";
            }
            else if (fileLength < GIGA_BYTE_SIZE)
            {
                value = string.Format("{0:0.##}", (fileLength / MEGA_BYTE_SIZE)) + " MB";
            }
            else if (fileLength < TERA_BYTE_SIZE)
            {
                value = string.Format("{0:0.##}", (fileLength / GIGA_BYTE_SIZE)) + " GB";
            }
            else
            {
                value = string.Format("{0:0.##}", (fileLength / TERA_BYTE_SIZE)) + " TB";
            }

            return value;
        }

        /// <summary>
        /// Any exception while opening or parsing the file, such as a missing file or malformed
        /// JSON, is swallowed and default(T) is returned. Callers cannot tell a failure from a
        /// stored default value.
        /// </summary>
        public static T LoadJsonToObject<T>(string loadPath)
        {
            try
            {
                using (TextReader tr = new StreamReader(loadPath))
                {
                    T loadSet = LitJson.JsonMapper.ToObject<T>(tr);

                    if (loadSet == null)
                    {
                        Debug.LogError("UtilFile.LoadObject( " + loadPath + " ) - failed read json data");
                        loadSet = default(T);
                    }

                    tr.Close();

                    return loadSet;
                }
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Creates or overwrites the file at savePath. Unlike loading, I/O and serialization
        /// exceptions propagate to the caller.
        /// </summary>
        public static void SaveObjectToJson<T>(T saveObject, string savePath, bool prettyPrint = true)
        {
            using (TextWriter tw = new StreamWriter(savePath))
            {
                JsonWriter jw = new JsonWriter(tw);
                jw.PrettyPrint = prettyPrint;

                JsonMapper.ToJson(saveObject, jw);

                tw.Flush();
                tw.Close();
            }
        }
    }
}
