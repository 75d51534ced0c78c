/*
 * Owns one native memory block reached through a raw byte pointer, with its size and element
 * metadata in public fields. The sized constructor allocates the block and marks it as owned.
 * Dispose and the finalizer both route to FreeData, which releases the block only when it is owned
 * and then nulls the pointer, so a repeated call does nothing.
 */
using System;

namespace DxWrapper
{
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public unsafe class GraphicsBuffer : IDisposable
    {
        public int m_inElementSize;
        public int m_inElementCount;
        public int m_inPosition;
        public byte* m_ptData;
        public bool m_free;
        public int m_inSize;

        public GraphicsBuffer(int sizeInBytes)
        {
            this.m_ptData = (byte*) Module1.malloc((ulong) sizeInBytes);
            this.m_inSize = sizeInBytes;
            // m_free is set to true only here, so a buffer built by the parameterless constructor
            // never releases m_ptData itself.
            this.m_free = true;
            this.m_inElementSize = 0;
            this.m_inElementCount = 0;
        }

        public GraphicsBuffer()
        {
            this.m_ptData = null;
        }

        void FreeData()
        {
            void* ptData = this.m_ptData;
            if (ptData == null)
                return;
            if (this.m_free)
                Module1.free(ptData);
            this.m_ptData = null;
        }

        ~GraphicsBuffer() => this.Dispose(false);

        public IntPtr DataBuffer => new IntPtr(this.m_ptData);

        public void* Data => this.m_ptData;

        public int ElementSize => this.m_inElementSize;

        public int ElementCount => this.m_inElementCount;

        /// <summary>
        /// Pitch reports the element size, not the total size: a buffer of 16-byte elements reports
        /// 16.
        /// </summary>
        public int Pitch => this.m_inElementSize;

        public int Size => this.m_inSize;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
            bool disposing)
        {
            if (disposing)
            {
                this.FreeData();
            }
            else
            {
                this.FreeData();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // SuppressFinalize follows the explicit release so the finalizer does not run
            // Dispose(false) a second time.
            GC.SuppressFinalize(this);
        }
    }
}
