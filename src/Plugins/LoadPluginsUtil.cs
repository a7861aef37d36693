using System;
using System.Windows;
using System.Runtime.InteropServices;

using Title3DAdapter;

namespace BrowserLibrary.Plugins
{
	class LoadPluginsUtil
	{
		[DllImport("kernel32.dll")]
		private static extern IntPtr LoadLibrary(string path);

		[DllImport("kernel32.dll")]
		private static extern IntPtr GetProcAddress(IntPtr lib, String funcName);

		[DllImport("kernel32.dll")]
		private static extern bool FreeLibrary(IntPtr lib);

		/// <summary>
		/// Loads a native plugin library and calls its exported CreatePlugin factory. The library
		/// handle of a loaded plugin is never freed. A failed load or a missing export yields null.
		/// </summary>
		public static Title3DPlugin LoadPlugin(string pluginDllPath)
		{
			IntPtr pDll = LoadLibrary(pluginDllPath);
			if (pDll == IntPtr.Zero)
			{
				return null;
			}
			IntPtr pCreatePlugin = GetProcAddress(pDll, "CreatePlugin");
			if (pCreatePlugin == IntPtr.Zero)
			{
				FreeLibrary(pDll);
				return null;
			}
			CreatePlugin creator = (CreatePlugin)Marshal.GetDelegateForFunctionPointer(pCreatePlugin, typeof(CreatePlugin));
			return new Title3DPlugin(creator());
		}

		public delegate IntPtr CreatePlugin();
	}
}
