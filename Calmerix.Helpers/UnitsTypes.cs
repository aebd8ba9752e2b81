namespace Calmerix.Helpers
{
	/// <summary>
	/// The quantity a value stands for. Values are kept in SI; the quantity chooses the unit of the
	/// settings that <see cref="UnitsConverter"/> shows it in. Where the parts spell one quantity
	/// in several ways, the other spellings are aliases of one member.
	/// </summary>
	public enum UnitsTypes
	{
		Length,
		length = Length,
		Lenght = Length,
		Longitude = Length,
		LongitudeSI = Length,
		Distance = Length,
		linear = Length,

		Angle,
		AngleSI = Angle,

		Mass,
		mass = Mass,
		MASS = Mass,
		Weight = Mass,
		Weigth = Mass,

		Inertia,
		inertia = Inertia,
		INERTIA = Inertia,
		InertiaMoment = Inertia,
		MomentOfInertia = Inertia,
		Momentum_of_inertia = Inertia,
		Inertia_kgm2 = Inertia,

		Density,
		Density_Volumetric_weight = Density,

		Area,

		Volume,

		LongitudeSpeedSI,
		MotorSpeedLinear = LongitudeSpeedSI,

		AngleSpeedSI,
		MotorSpeed = AngleSpeedSI,

		LongitudeAccelerationSI,

		AngleAccelerationSI,

		force,
		ForceForMass = force,
		LongitudeForceSI = force,
		Newton = force,
		MotorTorueLinear = force,

		Torque,
		AngleTorqueSI = Torque,
		MotorTorque = Torque,
		FRICTION_CONST = Torque,

		Ratio,

		Seconds
	}
}
