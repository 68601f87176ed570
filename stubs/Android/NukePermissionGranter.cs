// Stands in for the Android runtime-permission plug-in (NukePermissionGranter): every permission is granted.
public static class NukePermissionGranter
{
	public enum NukeAndroidPermission
	{
		WRITE_EXTERNAL_STORAGE
	}

	public static bool isGrantedWriteExternalStoragePermission = true;
	public static bool isNeverAskWriteExternalStoragePermission = false;
	public static bool isGrantedReadPhoneStatePermission = true;
	public static bool isGrantedAccessFineLocationPermission = true;
	public static bool isGrantedGetAccountsPermission = true;

	/// <summary>Checks the permission: it is granted.</summary>
	public static void GrantPermissionStatus(NukeAndroidPermission permission)
	{
		Grant(permission);
	}

	/// <summary>Asks for the permission: the answer is granted at once.</summary>
	public static void GrantPermission(NukeAndroidPermission permission)
	{
		Grant(permission);
	}

	static void Grant(NukeAndroidPermission permission)
	{
		if (permission == NukeAndroidPermission.WRITE_EXTERNAL_STORAGE) isGrantedWriteExternalStoragePermission = true;
	}
}
