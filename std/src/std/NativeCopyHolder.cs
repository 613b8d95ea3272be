/*
 * Declares an opaque native C++ value type whose copy assignment is forwarded to a native helper.
 */
namespace std
{
	using System.Runtime.CompilerServices;
	using Microsoft.VisualC;

	[NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
	internal unsafe struct NativeCopyHolder
	{
		[SpecialName]
		public static unsafe void Assign(std.NativeCopyHolder* t, std.NativeCopyHolder* @as){ Module1.bbl(t, @as); }
	}
}
