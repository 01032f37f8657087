//------------------------------------------------------------------------
// MultiDictionary
//------------------------------------------------------------------------

using UnityEngine;

using System.Collections.Generic;

// multi-dictionary
public class MultiDictionary<Key, Value>
{
    /// <summary>
    /// Uses the default or the supplied comparer, so keys enumerate in sorted order; each key owns
    /// a list of its values in insertion order, duplicates included.
    /// </summary>
    SortedDictionary<Key, List<Value>> dic_;

    public MultiDictionary()
    {
        dic_ = new SortedDictionary<Key, List<Value>>();
    }

    public MultiDictionary(IComparer<Key> comparer)
    {
        dic_ = new SortedDictionary<Key, List<Value>>(comparer);
    }

    /// <summary>
    /// The first value for a key creates its list and later ones append: Add(1, "a") then Add(1,
    /// "b") leaves key 1 with [a, b].
    /// </summary>
    public void Add(Key key, Value value)
    {
        List<Value> list = null;

        if (dic_.TryGetValue(key, out list))
        {
            list.Add(value);
        }
        else
        {
            list = new List<Value>();
            list.Add(value);
            dic_.Add(key, list);
        }
    }

    public bool ContainsKey(Key key)
    {
        return dic_.ContainsKey(key);
    }

    /// <summary>
    /// Reading a missing key inserts and returns an empty list, so afterwards ContainsKey is true
    /// and keys lists it.
    /// </summary>
    public List<Value> this[Key key]
    {
        get
        {
            List<Value> list = null;
            if (!dic_.TryGetValue(key, out list))
            {
                list = new List<Value>();
                dic_.Add(key, list);
            }
            return list;
        }
    }

    public IEnumerable<Key> keys { get { return dic_.Keys; } }
}
