/*
 * Maps primitive types to byte conversions. BytesProvider wraps a conversion function, and
 * DefaultBytesProviders holds one prebuilt provider per supported type in a static dictionary,
 * which BytesProvider<T>.Default reads.
 */
using System;
using System.Collections.Generic;

public class ByteConvertManager : MonoSingleton<ByteConvertManager>
{
    internal class BytesProvider<T> : IBytesProvider<T>
    {
        private Func<T, byte[]> _conversion;

        internal BytesProvider(Func<T, byte[]> conversion)
        {
            _conversion = conversion;
        }

        internal static BytesProvider<T> Default
        {
            get
            {
                return DefaultBytesProviders.GetDefaultProvider<T>();
            }
        }

        public byte[] GetBytes(T value)
        {
            return _conversion(value);
        }
    }

    internal static class DefaultBytesProviders
    {
        private static Dictionary<Type, object> _providers;

        static DefaultBytesProviders()
        {
            // Ten types are registered, each using the matching BitConverter.GetBytes overload, so
            // byte order follows the machine; on a little-endian machine int 1 gives {1,0,0,0},
            // and bool gives a single byte.
            _providers = new Dictionary<Type, object>()
    	    {
    	        {typeof(double),    new BytesProvider<double>(BitConverter.GetBytes)},
    	        {typeof(float),     new BytesProvider<float>(BitConverter.GetBytes)},
    	        {typeof(char),      new BytesProvider<char>(BitConverter.GetBytes)},
                {typeof(int),       new BytesProvider<int>(BitConverter.GetBytes)},
    	        {typeof(long),      new BytesProvider<long>(BitConverter.GetBytes)},
    	        {typeof(short),     new BytesProvider<short>(BitConverter.GetBytes)},
    	        {typeof(uint),      new BytesProvider<uint>(BitConverter.GetBytes)},
    	        {typeof(ulong),     new BytesProvider<ulong>(BitConverter.GetBytes)},
    	        {typeof(ushort),    new BytesProvider<ushort>(BitConverter.GetBytes)},
    	        {typeof(bool),      new BytesProvider<bool>(BitConverter.GetBytes)},
    	    };
        }

        internal static BytesProvider<T> GetDefaultProvider<T>()
        {
            // A type missing from the dictionary, such as string, makes the indexer throw
            // KeyNotFoundException instead of returning null.
            return (BytesProvider<T>)_providers[typeof(T)];
        }
    }

    private interface IBytesProvider<T>
    {
        byte[] GetBytes(T value);
    }
}
