/*
 * Wraps a vertex buffer as a native pointer tied to a Device, with a size fixed at construction
 * and a Dispose path that clears the pointer. The typed Lock overloads each take a caller-owned
 * buffer for one vertex layout, set that buffer's data pointer to null and return true. A caller
 * therefore sees success but holds no data pointer afterwards. The generic overloads behave the
 * same way for any struct element type, and Unlock does nothing.
 */
using DxWrapper.Generic;
using System;

namespace DxWrapper
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class VertexBuffer : IDisposable
    {
        protected Device m_device;
        /// <summary>
        /// Readonly, so the size given to the constructor holds for the buffer's whole life.
        /// </summary>
        public readonly int Size;
        /// <summary>
        /// Public so other code can read it; a null value is what IsDisposed treats as disposed.
        /// </summary>
        public unsafe void* m_ptNative;

        protected unsafe VertexBuffer(Device device, void* ptNative, int size)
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

        /// <summary>
        /// The bool goes out as a single byte. The element count is not read, and the result comes
        /// back through the buffer argument, which is changed in place.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(
            int numberElementsToLock,
            GraphicsBufferPositionPositionColorColor buffer)
        {
            // Whatever data pointer the caller's buffer held before the call is dropped here.
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(
            int numberElementsToLock,
            GraphicsBufferPosDixDiyClrFlipSize buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(
            int numberElementsToLock,
            GraphicsBufferPositionIndexed buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(int numberElementsToLock, GraphicsBufferPositionColored buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(
            int numberElementsToLock,
            GraphicsBufferTransformedColoredTextured buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(
            int numberElementsToLock,
            GraphicsBufferTransformedColored buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(
            int numberElementsToLock,
            GraphicsBufferPositionTextured4 buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(
            int numberElementsToLock,
            GraphicsBufferPositionNormalTextured buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(int numberElementsToLock, GraphicsBufferPositionTextured buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(
            int numberElementsToLock,
            GraphicsBufferPositionNormalColored buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(int numberElementsToLock, GraphicsBufferPositionNormal buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(int numberElementsToLock, GraphicsBufferPosition buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(int numberElementsToLock, GraphicsBufferTransformedTextured buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock(
            int numberElementsToLock,
            GraphicsBufferPositionColoredIndexed buffer)
        {
            buffer.m_ptData = null;
            return true;
        }

        /// <summary>
        /// Size and flags are ignored; the result is a new GraphicsBuffer, not a view onto this
        /// buffer.
        /// </summary>
        public virtual GraphicsBuffer Lock(int size, LockFlags flags) => new GraphicsBuffer();

        /// <summary>
        /// Same pattern as the typed overloads, but for any struct element type. The flags and
        /// count are not read, and only the passed buffer's data pointer changes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Lock<T>(
            int numberElementsToLock,
            LockFlags flags,
            GraphicsBuffer<T> buffer)
            where T : struct
        {
            buffer.m_ptData = null;
            return true;
        }

        /// <summary>
        /// Unlike the overload above, this one returns a new buffer instead of filling one the
        /// caller supplies.
        /// </summary>
        public virtual GraphicsBuffer<T> Lock<T>(int numberElementsToLock, LockFlags flags) where T : struct => new GraphicsBuffer<T>();

        public virtual unsafe bool IsDisposed
        {
            // Checks the device too, so this reads true once either this buffer or its device has
            // a null pointer.
            [return: MarshalAs(UnmanagedType.U1)] get => this.m_ptNative == null || this.m_device.m_ptNative == null;
        }

        public virtual void Unlock()
        {
        }

        /// <summary>
        /// The non-null pointer value makes IsDisposed false until Dispose runs; size is kept as
        /// given, with no range check.
        /// </summary>
        internal static unsafe VertexBuffer Create(Device device, int size) => new VertexBuffer(device, (void*) 1L, size);

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
            bool disposing)
        {
            // Both branches only null the pointer, so calling Dispose twice, or finalizing after a
            // direct Dispose, changes nothing further.
            if (disposing)
            {
                this.ReleaseNative();
            }
            else
            {
                this.FinalizeNative();
            }
        }

        ~VertexBuffer()
        {
            // The finalizer takes the false branch, since other managed objects may already be
            // gone by then.
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            // The direct Dispose has already cleared the pointer, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
