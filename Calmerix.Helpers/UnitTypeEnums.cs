namespace Calmerix.Helpers
{
	// The units that the settings offer for each quantity. The int value of each member is what
	// the registry and the profile files keep, so new members go at the end.

	public enum LongitudeTypes { Mm, M, Cm, Inch }

	public enum AngleTypes { rad, deg, rev }

	public enum MassTypes { kg, g, lb }

	public enum InertiaTypes { kgm2, kgcm2, gcm2, lbin2 }

	public enum DensityTypes { kgm3, gcm3, lbin3 }

	public enum LinearSpeedTypes { mms, ms, mmin }

	public enum RotationalSpeedTypes { rpm, rads, degs }

	public enum LinearAccelTypes { mms2, ms2, G }

	public enum AngularAccelTypes { rads2, rpms, degs2 }

	public enum ForceTypes { N, kgf, lbf }

	public enum TorqueTypes { Nm, Ncm, lbin }

	public enum RegionTypes { Global, Europe, America, AsiaPacific, China, Japan, Korea, Taiwan }
}
