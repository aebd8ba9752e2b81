namespace Calmerix.Helpers
{
	/// <summary>
	/// Types of inertia elevation calculation methods
	/// </summary>
	public enum InertiaMethodTypes
	{
		/// <summary>
		/// When calculated using 100% from motor column, then can be limit by max motor inertia ratio
		/// </summary>
		byMaxInertiaRatio,

		/// <summary>
		/// When calculated using 50% from motor capacity/column, by a combinatorial 2D equation regression
		/// </summary>
		IntelligentMethod
	}
}
