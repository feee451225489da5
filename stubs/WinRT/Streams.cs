// Stand-in for the Windows Runtime types Windows.Storage.Streams.IBuffer and DataReader
// (Windows.winmd) and for the extension AsBuffer() of System.Runtime.WindowsRuntime.dll, which
// needs Windows.winmd as well: only the members that 011_obmenoConnectionVS calls.
// Why: the WinRT API is not to be had here. These keep and give back the bytes put into them.
using System;
using Windows.Storage.Streams;

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
    }

    internal sealed class ByteBuffer : IBuffer
    {
        internal readonly byte[] Data;

        internal ByteBuffer(byte[] data)
        {
            Data = data;
        }
    }

    public sealed class DataReader
    {
        private readonly byte[] m_Data;
        private int m_Position;

        private DataReader(byte[] data)
        {
            m_Data = data;
        }

        public uint UnconsumedBufferLength { get { return (uint)(m_Data.Length - m_Position); } }

        public static DataReader FromBuffer(IBuffer buffer)
        {
            return new DataReader((byte[])((ByteBuffer)buffer).Data.Clone());
        }

        public void ReadBytes(byte[] value)
        {
            if (value.Length > UnconsumedBufferLength) throw new ArgumentOutOfRangeException("value");
            Array.Copy(m_Data, m_Position, value, 0, value.Length);
            m_Position += value.Length;
        }
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public static class WindowsRuntimeBufferExtensions
    {
        public static IBuffer AsBuffer(this byte[] source)
        {
            return new ByteBuffer(source);
        }
    }
}
