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
		// Casting the COM object queries for the interface and throws if it isn't supported.
		this.managerInterface = (IVirtualDesktopManager)this.manager;
	}

	~VirtualDesktopService()
	{
		this.managerInterface = null;
		this.manager = null;
	}

	public bool IsWindowOnCurrentDesktop(IntPtr atk)
	{
		int num;
		int num2;
		// A nonzero HRESULT becomes an exception, so num is read only on success.
		if ((num2 = this.managerInterface.IsWindowOnCurrentVirtualDesktop(atk, out num)) != 0)
		{
			Marshal.ThrowExceptionForHR(num2);
		}
		// Any nonzero value means the window is on the current desktop.
		return num != 0;
	}

	public Guid GetWindowDesktopId(IntPtr atk)
	{
		Guid result;
		int num;
		if ((num = this.managerInterface.GetWindowDesktopId(atk, out result)) != 0)
		{
			Marshal.ThrowExceptionForHR(num);
		}
		return result;
	}

	public void MoveWindowToDesktop(IntPtr atk, Guid guid_0)
	{
		int num;
		if ((num = this.managerInterface.MoveWindowToDesktop(atk, guid_0)) != 0)
		{
			Marshal.ThrowExceptionForHR(num);
		}
	}
}
