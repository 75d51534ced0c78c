/*
 * Wraps an effect as a device reference plus a raw native pointer; a null pointer means the effect
 * is gone. Create builds an instance around a non-null pointer. IsDisposed reports disposal when
 * either this pointer or the owning device's pointer is null. Dispose only nulls the field and
 * suppresses finalization; no native memory is freed here.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DxWrapper
{
    public enum StateBlockType
    {
        All = 1,
        PixelState = 2,
        VertexState = 3
    }

    public enum EffectFlags
    {
        None = 0,
        DoNotSaveState = 1,
        DoNotSaveShaderState = 2,
        DoNotSaveSamplerState = 4,
    }

    public class Effect : IDisposable
    {
        protected Device m_device;
        public unsafe void* m_ptNative;

        protected unsafe Effect(Device device, void* ptNative)
        {
            m_device = device;
            m_ptNative = ptNative;
        }

        internal static unsafe Effect Create(Device device)
        {
            // The constant pointer is non-null, so a new effect reads as live until Dispose runs
            // or the device clears its own pointer.
            return new Effect(device, (void*)1L);
        }

        private unsafe void ReleaseNative()
        {
            this.m_ptNative = null;
        }

        private unsafe void FinalizeNative()
        {
            this.m_ptNative = null;
        }

        public virtual unsafe bool IsDisposed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // An effect on a disposed device also counts as disposed, so callers need to check
                // only this property.
                return this.m_ptNative == null || this.m_device.m_ptNative == null;
            }
        }
        
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches clear the pointer: ReleaseNative on the dispose path,
            // FinalizeNative on the finalizer path.
            if (disposing)
            {
                this.ReleaseNative();
            }
            else
            {
                this.FinalizeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
