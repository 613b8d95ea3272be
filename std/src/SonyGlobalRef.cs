/// <summary>
/// Holds one process-wide SonySdkV2ApiRef in a static field, set to null explicitly when the type
/// is first used.
/// </summary>
public class SonyGlobalRef
{
	static SonyGlobalRef()
	{
		SonyGlobalRef.SonyApiRef = null;
	}

	public SonyGlobalRef()
	{
	}

	public static SonySdkV2ApiRef SonyApiRef;
}
