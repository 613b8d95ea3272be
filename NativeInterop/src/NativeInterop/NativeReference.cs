/*
 * Copies one native reference into another by handing both raw pointers to Module1.awx.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace NativeInterop
{
	[MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
	internal struct NativeReference
	{
		[SpecialName]
		public unsafe static void Copy(NativeReference* t, NativeReference* @as)
		{
			Module1.awx(t, @as);
		}
	}
}
