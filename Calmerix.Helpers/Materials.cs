namespace Calmerix.Helpers
{
	public enum Materials
	{
		Aluminum,

		Steel,

		Copper,

		Brass,

		Bronze,

		Custom,

		Iron
	}
}
