/*
 * Ties each resource to the Device that made it through a device reference and a native pointer.
 * The internal static Create methods of Texture, CubeTexture, Mesh, Line4, OcclusionQuery and Font
 * pass the pointer value 1, so a fresh object reads as live, while Surface.Create passes the
 * caller's pointer. Only Surface and Font can be disposed by hand, and both just clear their own
 * pointer.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    /// <summary>
    /// What every resource made through a Device shares with VertexBuffer and Effect: it reads as
    /// disposed once either its own native pointer or its device's pointer is cleared, so the
    /// device's Destroy retires all of them.
    /// </summary>
    public abstract class DeviceResource
    {
        protected Device m_device;
        public unsafe void* m_ptNative;

        protected unsafe DeviceResource(Device device, void* ptNative)
        {
            this.m_device = device;
            this.m_ptNative = ptNative;
        }

        public virtual unsafe bool IsDisposed
        {
            // Needs a non-null m_device, since the device's pointer is read whenever this object's
            // own pointer is set. The result is returned as a one-byte bool for native callers.
            // For example, a Font reads true after Dispose, and an undisposed one also reads true
            // once its device's pointer is null.
            [return: MarshalAs(UnmanagedType.U1)] get => this.m_ptNative == null || this.m_device.m_ptNative == null;
        }
    }

    public class Surface : DeviceResource, System.IDisposable
    {
        public readonly int Width;
        public readonly int Height;

        protected unsafe Surface(Device device, void* ptNative, int width, int height) : base(device, ptNative)
        {
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Takes the pointer last, while the constructor takes it second.
        /// </summary>
        internal static unsafe Surface Create(Device device, int width, int height, void* ptNative) => new Surface(device, ptNative, width, height);

        public unsafe void Dispose()
        {
            // Clears only this object's pointer. The device is untouched, and a second call
            // changes nothing more.
            this.m_ptNative = null;
        }
    }

    public class Texture : DeviceResource
    {
        public readonly int Width;
        public readonly int Height;

        protected unsafe Texture(Device device, void* ptNative, int width, int height) : base(device, ptNative)
        {
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Unlike Surface.Create, takes no pointer from the caller.
        /// </summary>
        internal static unsafe Texture Create(Device device, int width, int height) => new Texture(device, (void*) 1L, width, height);
    }

    public class CubeTexture : DeviceResource
    {
        protected unsafe CubeTexture(Device device, void* ptNative) : base(device, ptNative)
        {
        }

        internal static unsafe CubeTexture Create(Device device) => new CubeTexture(device, (void*) 1L);
    }

    public class Mesh : DeviceResource
    {
        protected unsafe Mesh(Device device, void* ptNative) : base(device, ptNative)
        {
        }

        internal static unsafe Mesh Create(Device device) => new Mesh(device, (void*) 1L);
    }

    public class Line4 : DeviceResource
    {
        protected unsafe Line4(Device device, void* ptNative) : base(device, ptNative)
        {
        }

        internal static unsafe Line4 Create(Device device) => new Line4(device, (void*) 1L);
    }

    public class OcclusionQuery : DeviceResource
    {
        protected unsafe OcclusionQuery(Device device, void* ptNative) : base(device, ptNative)
        {
        }

        internal static unsafe OcclusionQuery Create(Device device) => new OcclusionQuery(device, (void*) 1L);
    }

    public class Font : DeviceResource, System.IDisposable
    {
        protected unsafe Font(Device device, void* ptNative) : base(device, ptNative)
        {
        }

        internal static unsafe Font Create(Device device) => new Font(device, (void*) 1L);

        public unsafe void Dispose()
        {
            this.m_ptNative = null;
        }
    }
}
