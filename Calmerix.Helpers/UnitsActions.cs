namespace Calmerix.Helpers
{
	/// <summary>
	/// How a property marked with <see cref="Units"/> is handled. The values are tags for the
	/// views; the spellings used across the parts are kept as they are.
	/// </summary>
	public enum UnitsActions
	{
		All,
		NoAction,
		None,
		NONE = None,
		DontConvert,
		FROM_KGDM2,
		Get,
		Inout,
		Length,
		Modify,
		Save,
		SetAutomatic,
		SetManual,
		Text,
		complex,
		simple,
		fKG,
		fKGm2
	}
}
