namespace Calmerix.Helpers
{
	/// <summary>
	/// Class with functions that returns the physical properties (as density or emissivity) of materials
	/// </summary>
	public static class GetMaterials
	{
		/// <summary>
		/// Function that returns the density of a given material
		/// </summary>
		/// <param name="material">Input material</param>
		/// <returns>Material density in kg/m³</returns>
		public static double GetMaterialDensity(Materials material)
		{
			switch (material)
			{
				case Materials.Aluminum: return 2720.0;
				case Materials.Steel: return 7850.0;
				case Materials.Copper: return 8900.0;
				case Materials.Brass: return 8400.0;
				case Materials.Bronze: return 8800.0;
			}
			// Any material not listed gets the same density as Steel.
			return 7850.0;
		}

		/// <summary>
		/// Funtion that returns the emissivity of a given material from a table
		/// </summary>
		/// <param name="material">Input material</param>
		/// <returns>Material emissivity</returns>
		public static double GetMaterialTableEmissivity(Materials material)
		{
			switch (material)
			{
				case Materials.Aluminum: return 0.77;
				case Materials.Steel: return 0.79;
				case Materials.Copper: return 0.78;
				case Materials.Brass: return 0.22;
				case Materials.Bronze: return 0.55;
			}
			// Any material not listed gets 0.7, which matches none of the table entries.
			return 0.7;
		}

		/// <summary>
		/// Function to retrieve the conductivity of a given material
		/// </summary>
		/// <param name="material">Required with materials</param>
		/// <returns>Thermal conductivity of selected material</returns>
		public static double GetMaterialConductivity(Materials material)
		{
			switch (material)
			{
				case Materials.Aluminum: return 237.0;
				case Materials.Steel: return 47.0;
				// Copper is the only value here with a fractional part. Values are returned as
				// stored, with no unit conversion.
				case Materials.Copper: return 372.1;
				case Materials.Brass: return 81.0;
				case Materials.Bronze: return 116.0;
			}
			// Any material not listed gets the same conductivity as Aluminum, so density and
			// conductivity defaults come from different metals.
			return 237.0;
		}
	}
}
