/*
 * Wraps the Windows virtual-desktop manager COM object. The constructor creates it and casts it to
 * its interface; each method then makes one interface call, turning any nonzero HRESULT into an
 * exception through Marshal.ThrowExceptionForHR.
 */
using System;
using System.Runtime.InteropServices;
using af;

internal sealed class VirtualDesktopService
{
	private CVirtualDesktopManager manager;

	private IVirtualDesktopManager managerInterface;

	public VirtualDesktopService()
	{
		this.manager = new CVirtualDesktopManager();
		// The COM cast queries for the interface and throws if the object does not support it.
		this.managerInterface = (IVirtualDesktopManager)this.manager;
	}

	~VirtualDesktopService()
	{
		this.managerInterface = null;
		this.manager = null;
	}

	public bool IsWindowOnCurrentDesktop(IntPtr windowHandle)
	{
		int onCurrentDesktop;
		int hresult;
		// A nonzero HRESULT becomes an exception, so onCurrentDesktop is read only on success.
		if ((hresult = this.managerInterface.IsWindowOnCurrentVirtualDesktop(windowHandle, out onCurrentDesktop)) != 0)
		{
			Marshal.ThrowExceptionForHR(hresult);
		}
		// The native call reports a boolean as an int, where any nonzero value means the window is
		// on the current desktop.
		return onCurrentDesktop != 0;
	}

	public Guid GetWindowDesktopId(IntPtr windowHandle)
	{
		Guid result;
		int hresult;
		if ((hresult = this.managerInterface.GetWindowDesktopId(windowHandle, out result)) != 0)
		{
			Marshal.ThrowExceptionForHR(hresult);
		}
		return result;
	}

	public void MoveWindowToDesktop(IntPtr windowHandle, Guid desktopId)
	{
		int hresult;
		if ((hresult = this.managerInterface.MoveWindowToDesktop(windowHandle, desktopId)) != 0)
		{
			Marshal.ThrowExceptionForHR(hresult);
		}
	}
}
