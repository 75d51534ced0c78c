/*
 * Subscribes to the three static Device events before anything else, so the later Reset and
 * Destroy calls print whichever of them fire between the step headings. Each step then prints
 * sizes and disposed flags to the console.
 */
using System;
using DxWrapper;

// Does a host's part with the library: makes a device, takes a font, a vertex buffer and a
// block of native memory from it, resets the device to a new size and destroys it.
internal static class Program
{
    private static void Main()
    {
        Device.DeviceLost += reason => Console.WriteLine("  DeviceLost({0})", reason);
        Device.DeviceReset += value => Console.WriteLine("  DeviceReset({0})", value);
        // Casts sender to Device to report whether Dynamic is still set while the device is being
        // destroyed.
        Device.DeviceDestroying += (sender, e) => Console.WriteLine("  DeviceDestroying: Dynamic is {0}", ((Device)sender).Dynamic == null ? "null" : "set");

        Device device = Device.Create(IntPtr.Zero, Renderer.Void, 640, 480, -2);
        Console.WriteLine("Create: {0} x {1}, quality {2}, renderer {3}, {4} {5}", device.Width, device.Height, device.Quality, device.Renderer, device.DeviceInfo.Renderer, device.DeviceInfo.Version);
        Console.WriteLine("Dynamic buffer: {0} bytes", device.Dynamic.Size);

        Font font = device.GetFont(Device.Arial9, 1.5f);
        // The second GetFont call with the same arguments is compared by reference, which shows
        // whether the first font object is handed back.
        Console.WriteLine("GetFont(Arial9, 1.5): disposed {0}, cached again {1}", font.IsDisposed, ReferenceEquals(font, device.GetFont(Device.Arial9, 1.5f)));

        // Asks for room for 100 PositionColored vertices, that is 100 times the stride in bytes.
        using (VertexBuffer buffer = device.CreateVertexBuffer(100 * DxWrapper.CustomVertex.PositionColored.StrideSize, Usage.Dynamic))
        {
            Console.WriteLine("CreateVertexBuffer: {0} bytes, disposed {1}", buffer.Size, buffer.IsDisposed);
        }

        using (GraphicsBuffer memory = new GraphicsBuffer(256))
        {
            Console.WriteLine("GraphicsBuffer: {0} bytes at a native address: {1}", memory.Size, memory.DataBuffer != IntPtr.Zero);
        }

        Console.WriteLine("Reset to 800 x 600:");
        device.Reset(DeviceResetType.Minimized, 800, 600, 0);
        Console.WriteLine("  now {0} x {1}", device.Width, device.Height);

        Console.WriteLine("Destroy:");
        device.Destroy();
        // IsDisposed also reads the device's native pointer, so this shows whether Destroy retired
        // a font that was never disposed itself.
        Console.WriteLine("  font disposed {0}", font.IsDisposed);
    }
}
