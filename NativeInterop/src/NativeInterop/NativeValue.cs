/*
 * Gives a 28-byte sequential value type whose assignment and destruction are done by Module1
 * routines through raw pointers; Assign takes target and source, while Destroy takes only the
 * target.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
	[UnsafeValueType, NativeCppClass, MiscellaneousBits(64)]
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	[DebugInfoInPDB]
	internal struct NativeValue
	{
		[SpecialName]
		public unsafe static void Assign(NativeValue* t, NativeValue* @as)
		{
			Module1.bgc(t, @as);
		}

		[SpecialName]
		public unsafe static void Destroy(NativeValue* t)
		{
			Module1.bgd(t);
		}
	}
}
