// Stands in for System.Runtime.InteropServices.Marshal's COM release calls as the add-in meldeNia makes them: the
// stand-in Office objects are managed, and Mono releases only runtime-callable wrappers (anything else throws), so
// a release of a stand-in object is counted and ends there. Any other managed object (a delegate, say) is refused as the
// framework refuses it. Real COM objects and every other call go to the framework.
using System;
namespace meldeNia
{
	public static class Marshal
	{
		public static int Released;
		public static int FinalReleaseComObject(object o)
		{
			if (System.Runtime.InteropServices.Marshal.IsComObject(o)) return System.Runtime.InteropServices.Marshal.FinalReleaseComObject(o);
			if (o == null) throw new ArgumentException("Value cannot be null.", "o");
			if (o is Delegate || o.GetType().Assembly != typeof(Marshal).Assembly) throw new ArgumentException("The object's type must be __ComObject or derived from __ComObject.", "o");
			Released++;
			return 0;
		}
		public static int ReleaseComObject(object o) { return FinalReleaseComObject(o); }
		public static int GetLastWin32Error() { return System.Runtime.InteropServices.Marshal.GetLastWin32Error(); }
	}
}
