namespace VelriNex.ProductRegistration
{
	/// <summary>
	/// The licence the program runs under. Levels are ranked; Trial (0) is below the first paid
	/// level and is what the program runs under without a valid key.
	/// </summary>
	public class LicContain
	{
		public enum LicLevel
		{
			Trial, Basic, All
		}

		private LicLevel level;

		public LicContain(LicLevel level)
		{
			this.level = level;
		}

		public LicLevel getLicLevel()
		{
			return level;
		}
	}
}
