/*
 * Mirrors a fixed-size native C++ object in managed code and exposes its assignment and destroy
 * operations as static calls on raw pointers.
 */
namespace std
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Microsoft.VisualC;

	/// <summary>
	/// The fixed size of 28 bytes keeps the managed size equal to the native one, so pointer
	/// arithmetic on this type matches.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size=28)]
	[DebugInfoInPDB, MiscellaneousBits(64)]
	[NativeCppClass, UnsafeValueType]
	internal struct NativeValueBlock
	{
		[SpecialName]
		public static unsafe void Assign(std.NativeValueBlock* t, std.NativeValueBlock* @as){ Module1.bkq(t, @as); }

		[SpecialName]
		public static unsafe void Destroy(std.NativeValueBlock* t){ Module1.bkr(t); }
	}
}
