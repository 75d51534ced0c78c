/*
 * Wraps an index buffer as a native pointer tied to a Device, with a size fixed at construction.
 * Outside subclasses, instances come from the internal Create. Dispose, whether called directly or
 * by the finalizer, clears the pointer so IsDisposed turns true. Lock returns a new buffer object
 * and Unlock does nothing.
 */
using DxWrapper.Generic;
using System;

namespace DxWrapper
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class IndexBuffer : IDisposable
    {
        protected Device m_device;
        public readonly int Size;
        public unsafe void* m_ptNative;

        protected unsafe IndexBuffer(Device device, void* ptNative, int size)
        {
            this.m_device = device;
            this.m_ptNative = ptNative;
            this.Size = size;
        }

        private unsafe void ReleaseNative()
        {
            m_ptNative = null;
        }

        private unsafe void FinalizeNative()
        {
            m_ptNative = null;
        }

        public virtual GraphicsBuffer Lock(int size, LockFlags flags) => new GraphicsBuffer();

        public virtual GraphicsBuffer<T> Lock<T>(int numberElementsToLock, LockFlags flags) where T : struct => new GraphicsBuffer<T>();

        public virtual unsafe bool IsDisposed
        {
            // Disposed when either this buffer's pointer or its device's pointer is null, so a
            // disposed device makes each of its buffers read as disposed without the buffer itself
            // changing.
            [return: MarshalAs(UnmanagedType.U1)] get => this.m_ptNative == null || this.m_device.m_ptNative == null;
        }

        public virtual void Unlock()
        {
        }

        /// <summary>
        /// Stores a fixed non-null pointer value, so a fresh buffer reads as not disposed until
        /// Dispose clears it.
        /// </summary>
        internal static unsafe IndexBuffer Create(Device device, int size) => new IndexBuffer(device, (void*)1L, size);

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
            bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNative();
            }
            else
            {
                this.FinalizeNative();
            }
        }

        ~IndexBuffer()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) has already nulled the pointer, so the finalizer would have nothing
            // left to do.
            GC.SuppressFinalize(this);
        }
    }
}
